/*
 * Input for creating or updating a client; it mirrors AsphaltMixingStationClientDto without the Id
 * and audit fields.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos
{
    [Serializable]
    public class CreateUpdateAsphaltMixingStationClientDto
    {
        public string Name { get; set; }
        /// <summary>
        /// DeviceNo and TempDeviceNo are separate plain strings; nothing here links or validates
        /// them.
        /// </summary>
        public string DeviceNo { get; set; }

        public string TempDeviceNo { get; set; }
        public string PhoneNumbers { get; set; }
        /// <summary>
        /// 报警设置
        /// </summary>
        public Guid? AlarmSettingId { get; set; }

        /// <summary>
        /// Each message group id is nullable, so any combination of the four can be left empty.
        /// </summary>
        public Guid? MessageGroupId { get; set; }
        public Guid? MessageGroupId_C { get; set; }
        public Guid? MessageGroupId_Z { get; set; }
        public Guid? MessageGroupId_G { get; set; }

        public string Remark { get; set; }
        /// <summary>
        /// 自动配合比
        /// </summary>
        public bool IsAutoRecipe { get; set; }
    }
}
