/*
 * Full view of one mixing record: source and timing data, quantities, measured temperatures and
 * asphalt content. It also carries per-category alarm levels with their setting text,
 * qualification and alarm type, the alarm-setting bounds applied, closing details and SMS
 * notification data.
 */
using System;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationRecordDto : EntityDto<Guid>
    {
        public Guid ClientId { get; set; }
        public string DeviceNo { get; set; }
        public DateTime ServerTime { get; set; }
        public string SourceId { get; set; }
        public DateTime RecordTime { get; set; }
        public string BatchNo { get; set; }
        public string ProjectName { get; set; }
        public string Recipe { get; set; }
        public double EachQty { get; set; }
        public double Qty { get; set; }
        public double AsphaltQty { get; set; }
        public double DesignAsphaltContent { get; set; }
        /// <summary>
        /// AsphaltContent sits beside DesignAsphaltContent and the
        /// SettingMax/SettingMinAsphaltContent bounds, so all three can be compared in one object.
        /// </summary>
        public double AsphaltContent { get; set; }
        public string Remark { get; set; }
        public string Oper { get; set; }
        public string ClientName { get; set; }
        public int MixTime { get; set; }
        public double AsphaltTemperature { get; set; }
        public double Temperature { get; set; }
        public double WarehouseTemperature { get; set; }
        public double RollerTemperature { get; set; }
        public double FlueBagTemperature { get; set; }
        /// <summary>
        /// 警报等级[油石比]
        /// </summary>
        public AsphaltMixingStationAlarmLevel AlarmLevelYSB { get; set; }
        /// <summary>
        /// Each alarm level has a paired string holding the setting text for its category; these
        /// are plain strings, not references.
        /// </summary>
        public string AlarmSettingYSB { get; set; }

        /// <summary>
        /// 警报等级[骨料]
        /// </summary>
        public AsphaltMixingStationAlarmLevel AlarmLevelGL { get; set; }
        public string AlarmSettingGL { get; set; }

        /// <summary>
        /// 警报等级[矿粉]
        /// </summary>
        public AsphaltMixingStationAlarmLevel AlarmLevelKF { get; set; }
        public string AlarmSettingKF { get; set; }

        /// <summary>
        /// Single level kept beside the three per-category levels, so a consumer need not compare
        /// them itself.
        /// </summary>
        public AsphaltMixingStationAlarmLevel MaxAlarmLevel { get; set; }


        public bool IsQualified { get; set; }
        public AsphaltMixingStationAlarmType AlarmType { get; set; }

        /// <summary>
        /// Nullable, so a record can carry no setting id; SettingMaxAsphaltContent and
        /// SettingMinAsphaltContent are plain doubles and are 0 when not set.
        /// </summary>
        public Guid? SettingId { get; set; }

        public double SettingMaxAsphaltContent { get; set; }

        public double SettingMinAsphaltContent { get; set; }
        /// <summary>
        /// The closing fields match CloseAsphaltMixingStationRecordDto one for one.
        /// </summary>
        public bool IsClosed { get; set; }
        public Guid? CloserId { get; set; }
        public string CloserName { get; set; }
        /// <summary>
        /// Non-nullable, so an unclosed record shows default(DateTime), not null; SmsSendTime
        /// behaves the same way.
        /// </summary>
        public DateTime CloseTime { get; set; }
        public string Reason { get; set; }
        public string TreatmentMethod { get; set; }
        public string Result { get; set; }
        public DateTime SmsSendTime { get; set; }
        public string SmsPhoneNumbers { get; set; }
    }
}
