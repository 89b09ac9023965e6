/*
 * One point of a series: a DateTime and its double value.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationTimeValueDto
    {
        public DateTime Time { get; set; }
        public double Value { get; set; }
    }
}
