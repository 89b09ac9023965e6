/*
 * Single per-day total: a DateTime Day with a double Qty.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationRecordDayReportDto
    {
        public DateTime Day { get; set; }
        public double Qty { get; set; }
    }
}
