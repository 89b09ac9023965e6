/*
 * A device client with its device numbers, phone numbers and optional links to an alarm setting
 * and message groups.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients
{
    /// <summary>
    /// A mixing-plant client (device).
    /// </summary>
    public class AsphaltMixingStationClient
    {
        public Guid Id { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public string Name { get; set; }
        public string DeviceNo { get; set; }
        public string TempDeviceNo { get; set; }
        public string PhoneNumbers { get; set; }
        /// <summary>
        /// Null makes RefreshAlarmStateAsync clear every record's setting snapshot and mark all of
        /// the client's records qualified.
        /// </summary>
        public Guid? AlarmSettingId { get; set; }
        public Guid? MessageGroupId { get; set; }
        public Guid? MessageGroupId_C { get; set; }
        public Guid? MessageGroupId_Z { get; set; }
        public Guid? MessageGroupId_G { get; set; }
        public string Remark { get; set; }
        public bool IsAutoRecipe { get; set; }
    }
}
