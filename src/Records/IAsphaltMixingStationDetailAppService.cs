/*
 * Declares read-only access to station detail entries: ABP's get-by-Guid and paged listing, plus
 * an unpaged list per record.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public interface IAsphaltMixingStationDetailAppService : IReadOnlyAppService<AsphaltMixingStationDetailDto, Guid, PagedAndSortedResultRequestDto>
    {
        /// <summary>
        /// Returns a plain List, not a paged result.
        /// </summary>
        Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId);
    }
}
