/*
 * Input used for both creating and updating an alarm setting, since the service contract passes it
 * as both inputs; it has the read DTO's editable fields without id or audit data.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos
{
    [Serializable]
    public class CreateUpdateAsphaltMixingStationAlarmSettingDto
    {
        public string Name { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }
        public string Remark { get; set; }
    }
}
