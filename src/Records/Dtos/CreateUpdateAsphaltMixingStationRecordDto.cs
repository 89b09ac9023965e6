using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

/// <summary>
/// 沥青搅拌站生产记录新增/修改DTO
/// </summary>
[Serializable]
public class CreateUpdateAsphaltMixingStationRecordDto
{
    /// <summary>
    /// 设备号
    /// </summary>
    public string? DeviceNo { get; set; }

    /// <summary>
    /// 来源记录Id（MachineId+Id）
    /// </summary>
    public string? SourceId { get; set; }

    /// <summary>
    /// 生产时间
    /// </summary>
    public DateTime RecordTime { get; set; }

    /// <summary>
    /// 拌合楼批次号
    /// </summary>
    public string? BatchNo { get; set; }

    /// <summary>
    /// 工程名称
    /// </summary>
    public string? ProjectName { get; set; }

    /// <summary>
    /// 配方名称
    /// </summary>
    public string? Recipe { get; set; }

    /// <summary>
    /// 单次重量
    /// </summary>
    public double EachQty { get; set; }

    /// <summary>
    /// 重量
    /// </summary>
    public double Qty { get; set; }

    /// <summary>
    /// 沥青重量
    /// </summary>
    public double AsphaltQty { get; set; }

    /// <summary>
    /// 沥青用量（组数配量）
    /// </summary>
    public double AsphaltContent { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string? Remark { get; set; }

    /// <summary>
    /// 操作员
    /// </summary>
    public string? Oper { get; set; }

    /// <summary>
    /// 拌合时间
    /// </summary>
    public int MixTime { get; set; }

    /// <summary>
    /// 沥青温度
    /// </summary>
    public double AsphaltTemperature { get; set; }

    /// <summary>
    /// 拌合温度
    /// </summary>
    public double Temperature { get; set; }

    /// <summary>
    /// 热仓温度
    /// </summary>
    public double WarehouseTemperature { get; set; }

    /// <summary>
    /// 烘干滚筒温度
    /// </summary>
    public double RollerTemperature { get; set; }

    /// <summary>
    /// 布袋烟气温度
    /// </summary>
    public double FlueBagTemperature { get; set; }

    /// <summary>
    /// 明细
    /// </summary>
    public List<CreateUpdateAsphaltMixingStationDetailDto>? Details { get; set; }
}
