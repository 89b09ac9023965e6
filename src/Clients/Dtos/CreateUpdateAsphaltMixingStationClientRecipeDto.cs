/*
 * Input for creating or updating a client recipe. It holds every field of the recipe read model
 * except Id, audit data and ClientName.
 */
using System;
using Zalvotia.Ics.Roller.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos
{
    [Serializable]
    public class CreateUpdateAsphaltMixingStationClientRecipeDto
    {
        /// <summary>
        /// Must name the owning client; as a non-nullable Guid it becomes Guid.Empty if never set.
        /// </summary>
        public Guid ClientId { get; set; }
        public string Recipe { get; set; }

        /// <summary>
        /// Present here and in the read DTO but absent from AsphaltMixingStationClientRecipeCto.
        /// </summary>
        public string AutoSettings { get; set; }

        public RollerLayerIndex LayerIndex { get; set; }
        public double MaxAsphaltContent { get; set; }
        public double MinAsphaltContent { get; set; }
        public double MaxRollerTemperature { get; set; }
        public double MinRollerTemperature { get; set; }

        /// <summary>
        /// Seven YouShiBi values, six GuLiao and six KuangFen, all defaulting to 0 when not
        /// supplied.
        /// </summary>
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
}
