/*
 * Holds one named set of alarm bounds, an asphalt content range and a roller temperature range,
 * which the record service compares each batch record against when refreshing alarm state.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms
{
    public class AsphaltMixingStationAlarmSetting
    {
        public Guid Id { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public string Name { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }
        public string Remark { get; set; }
    }
}
