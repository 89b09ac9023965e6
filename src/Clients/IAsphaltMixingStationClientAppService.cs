/*
 * Declares the client service contract: ABP's standard CRUD keyed by Guid plus one unpaged
 * listing.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients
{
    /// <summary>
    /// One DTO type serves as both create and update input.
    /// </summary>
    public interface IAsphaltMixingStationClientAppService : ICrudAppService<AsphaltMixingStationClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateAsphaltMixingStationClientDto, CreateUpdateAsphaltMixingStationClientDto>
    {
        Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync();
    }
}
