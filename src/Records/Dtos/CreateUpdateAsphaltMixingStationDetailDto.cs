using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

/// <summary>
/// 沥青搅拌站生产记录明细新增/修改DTO
/// </summary>
[Serializable]
public class CreateUpdateAsphaltMixingStationDetailDto
{
    /// <summary>
    /// 来源明细Id（MachineId+Id）
    /// </summary>
    public string? SourceId { get; set; }

    /// <summary>
    /// 序号
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// 材料名称
    /// </summary>
    public string? MaterialTitle { get; set; }

    /// <summary>
    /// 材料类别
    /// </summary>
    public string? MaterialKind { get; set; }

    /// <summary>
    /// 称量（设定值）
    /// </summary>
    public double QtyHope { get; set; }

    /// <summary>
    /// 实际用量
    /// </summary>
    public double Qty { get; set; }
}
