/*
 * Full read model of a client recipe with audit fields, and a request type for paging recipe lists
 * by client. Beyond the Cto it adds ClientName and AutoSettings. It keeps the same bounds, layer
 * and YouShiBi, GuLiao and KuangFen values.
 */
using Zalvotia.Ics.Roller.Enums;
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos
{
    [Serializable]
    public class AsphaltMixingStationClientRecipeDto : FullAuditedEntityDto<Guid>
    {
        public Guid ClientId { get; set; }

        /// <summary>
        /// Client name carried beside ClientId; CreateUpdateAsphaltMixingStationClientRecipeDto has
        /// no such field, so it is not part of the input.
        /// </summary>
        public string ClientName { get; set; }

        public string Recipe { get; set; }

        /// <summary>
        /// Free-form string with no format imposed by this type.
        /// </summary>
        public string AutoSettings { get; set; }

        /// <summary>
        /// Enum from the Roller module, so recipe layers use that module's values.
        /// </summary>
        public RollerLayerIndex LayerIndex { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }

        public double YouShiBi { get; set; }
        public double YouShiBiFC { get; set; }
        public double YouShiBiFZ { get; set; }
        public double YouShiBiFG { get; set; }
        public double YouShiBiC { get; set; }
        public double YouShiBiZ { get; set; }
        public double YouShiBiG { get; set; }

        public double GuLiaoFC { get; set; }
        public double GuLiaoFZ { get; set; }
        public double GuLiaoFG { get; set; }
        public double GuLiaoC { get; set; }
        public double GuLiaoZ { get; set; }
        public double GuLiaoG { get; set; }

        public double KuangFenFC { get; set; }
        public double KuangFenFZ { get; set; }
        public double KuangFenFG { get; set; }
        public double KuangFenC { get; set; }
        public double KuangFenZ { get; set; }
        public double KuangFenG { get; set; }
        public string Remark { get; set; }
    }
    /// <summary>
    /// Paging and sorting request narrowed to one client. ClientId is a non-nullable Guid, so a
    /// request that omits it carries Guid.Empty, not null.
    /// </summary>
    public class AsphaltMixingStationClientRecipePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
    {
        public Guid ClientId { get; set; }
    }
}
