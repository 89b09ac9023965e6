/*
 * Declares report queries over mixing station data; each wraps its items in a ListResultDto, with
 * no paging or total count.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public interface IAsphaltMixingStationReportAppService : IApplicationService
    {
        Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input);

        /// <summary>
        /// The hours, days and months queries take no input and share one time-value item type.
        /// </summary>
        Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync();

        Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync();

        Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync();

        Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync();

        /// <summary>
        /// Takes a string type; the other group report takes no input.
        /// </summary>
        Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type);
    }
}
