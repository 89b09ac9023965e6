/*
 * A batch row carrying production quantities, temperatures, per-category alarm levels and the
 * closing fields. RefreshAlarmStateAsync rewrites the setting snapshot, AlarmType and IsQualified.
 * CloseAsync fills the closing fields from the caller's input. The alarm list selects rows by
 * IsQualified and MaxAlarmLevel.
 */
using System;
using Zalvotia.Ics.AsphaltMixingStation.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    /// <summary>
    /// One batch record as the plants' uploader writes it, with its alarm results and its closing
    /// workflow.
    /// </summary>
    public class AsphaltMixingStationRecord
    {
        public Guid Id { get; set; }
        /// <summary>
        /// GetRecords and RefreshAlarmStateAsync both match records to a client through this value.
        /// </summary>
        public Guid ClientId { get; set; }
        public string DeviceNo { get; set; }
        public DateTime ServerTime { get; set; }
        public string SourceId { get; set; }
        /// <summary>
        /// Every date filter, default sort and daily sum uses this time, not ServerTime.
        /// </summary>
        public DateTime RecordTime { get; set; }
        public string BatchNo { get; set; }
        public string ProjectName { get; set; }
        public string Recipe { get; set; }
        public double EachQty { get; set; }
        /// <summary>
        /// Summed per day in the day report and over a time range in the price report.
        /// </summary>
        public double Qty { get; set; }
        public double AsphaltQty { get; set; }
        public double DesignAsphaltContent { get; set; }
        /// <summary>
        /// Compared against the setting's bounds first. When both it and the roller temperature are
        /// out of range, AlarmType reports only the asphalt content.
        /// </summary>
        public double AsphaltContent { get; set; }
        public string Remark { get; set; }
        public string Oper { get; set; }
        public string ClientName { get; set; }
        public int MixTime { get; set; }
        public double AsphaltTemperature { get; set; }
        public double Temperature { get; set; }
        public double WarehouseTemperature { get; set; }
        /// <summary>
        /// Checked only when the asphalt content is within its bounds.
        /// </summary>
        public double RollerTemperature { get; set; }
        public double FlueBagTemperature { get; set; }
        public AsphaltMixingStationAlarmLevel AlarmLevelYSB { get; set; }
        public string AlarmSettingYSB { get; set; }
        public AsphaltMixingStationAlarmLevel AlarmLevelGL { get; set; }
        public string AlarmSettingGL { get; set; }
        public AsphaltMixingStationAlarmLevel AlarmLevelKF { get; set; }
        public string AlarmSettingKF { get; set; }
        /// <summary>
        /// Only this level, not the three per-category ones, decides whether an unqualified record
        /// appears in the alarm list.
        /// </summary>
        public AsphaltMixingStationAlarmLevel MaxAlarmLevel { get; set; }
        /// <summary>
        /// RefreshAlarmStateAsync sets this as true exactly when AlarmType is None. The OnlyAlarm
        /// filter and the alarm list select the rows where it is false.
        /// </summary>
        public bool IsQualified { get; set; }
        public AsphaltMixingStationAlarmType AlarmType { get; set; }
        public Guid? SettingId { get; set; }
        /// <summary>
        /// A snapshot of the setting's bounds taken at refresh time. Both become 0 when the client
        /// has no setting.
        /// </summary>
        public double SettingMaxAsphaltContent { get; set; }
        public double SettingMinAsphaltContent { get; set; }
        public bool IsClosed { get; set; }
        public Guid? CloserId { get; set; }
        public string CloserName { get; set; }
        public DateTime CloseTime { get; set; }
        public string Reason { get; set; }
        public string TreatmentMethod { get; set; }
        public string Result { get; set; }
        public DateTime SmsSendTime { get; set; }
        public string SmsPhoneNumbers { get; set; }
    }
}
