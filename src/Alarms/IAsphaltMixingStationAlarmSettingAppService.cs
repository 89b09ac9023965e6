/*
 * Declares the alarm-setting service contract on ABP's generic CRUD interface, with paged and
 * sorted listing, one input type shared by create and update, and an extra unpaged list call.
 */
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms
{
    public interface IAsphaltMixingStationAlarmSettingAppService : 
        ICrudAppService<AsphaltMixingStationAlarmSettingDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateAsphaltMixingStationAlarmSettingDto,CreateUpdateAsphaltMixingStationAlarmSettingDto>
    {
        Task<ListResultDto<AsphaltMixingStationAlarmSettingDto>> GetAllListAsync();
    }
}
