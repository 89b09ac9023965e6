/*
 * Named series: a Title and a list of time/value points; Data is null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationGroupTimeValueDto
    {
        public string Title { get; set; }
        public List<AsphaltMixingStationTimeValueDto> Data { get; set; }
    }
}
