/*
 * Holds two double counts, All and Today, with no behaviour of its own.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [System.Serializable]
    public class AsphaltMixingStationRecordCountReportDto
    {
        public double All { get; set; }
        public double Today { get; set; }

        /// <summary>
        /// An explicit parameterless constructor lets serializers create instances before setting
        /// properties.
        /// </summary>
        public AsphaltMixingStationRecordCountReportDto()
        {
        }
    }
}
