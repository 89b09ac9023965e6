/*
 * Carries an alarm setting out of the application layer: a name, minimum and maximum bounds for
 * asphalt content and roller temperature, and a remark, plus inherited id and full audit fields.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos
{
    [Serializable]
    public class AsphaltMixingStationAlarmSettingDto : FullAuditedEntityDto<Guid>
    {
        public string Name { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }
        public string Remark { get; set; }
    }
}
