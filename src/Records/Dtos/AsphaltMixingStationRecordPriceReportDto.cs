/*
 * Quantity totals for a price report: EachQty, Qty and AsphaltQty, named like the record DTO's
 * fields.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationRecordPriceReportDto
    {
        public double EachQty { get; set; }
        public double Qty { get; set; }

        public double AsphaltQty { get; set; }
    }
}
