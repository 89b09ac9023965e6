using System;
using Zalvotia.Ics.AsphaltMixingStation.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    /// <summary>
    /// One material line of a batch record, as the plants' uploader writes it.
    /// </summary>
    public class AsphaltMixingStationDetail
    {
        public Guid Id { get; set; }
        public Guid RecordId { get; set; }
        public DateTime ServerTime { get; set; }
        public string SourceId { get; set; }
        public int Index { get; set; }
        public string MaterialTitle { get; set; }
        public string MaterialKind { get; set; }
        public AsphaltMixingStationMaterialType MaterialType { get; set; }
        public double QtyHope { get; set; }
        public double Qty { get; set; }
        public double Overproof { get; set; }
    }
}
