/*
 * One material line of a mixing record. RecordId refers to a record by Guid, and Index,
 * MaterialTitle, MaterialKind and MaterialType describe the material. QtyHope, Qty and Overproof
 * hold its quantities as doubles.
 */
using System;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationDetailDto : EntityDto<Guid>
    {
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
