/*
 * Filter for the detail report; each criterion is nullable and can be omitted.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationDetailReportRequestDto
    {
        public Guid? ClientId { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }
}
