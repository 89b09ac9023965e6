/*
 * Read model of a mixing-station client. It holds a name, device numbers, phone numbers, an
 * optional alarm setting id, four optional message group ids, a remark and an auto-recipe flag.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos
{
    [Serializable]
    public class AsphaltMixingStationClientDto : FullAuditedEntityDto<Guid>
    {
        public string Name { get; set; }
        public string DeviceNo { get; set; }
        public string TempDeviceNo { get; set; }
        public string PhoneNumbers { get; set; }
        public Guid? AlarmSettingId { get; set; }
        public Guid? MessageGroupId { get; set; }
        /// <summary>
        /// The _C, _Z and _G ids are each nullable and separate from MessageGroupId, so any of them
        /// can be unset on its own.
        /// </summary>
        public Guid? MessageGroupId_C { get; set; }
        public Guid? MessageGroupId_Z { get; set; }
        public Guid? MessageGroupId_G { get; set; }

        public string Remark { get; set; }

        public bool IsAutoRecipe { get; set; }
    }
}
