/*
 * Plugs alarm settings into the shared CRUD base. The base handles lookup, paging, the unpaged
 * list sorted by Name, and saving. These overrides only route each conversion to the generated
 * mapper, so adding a field to the entity or its DTOs needs no change here.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms
{
    /// <summary>
    /// Checks no permission: the AsphaltMixingStationAlarmSetting names are not registered in the
    /// permission provider's Define, so no one could hold them.
    /// </summary>
    public class AsphaltMixingStationAlarmSettingAppService
        : AsphaltMixingStationCrudAppService<AsphaltMixingStationAlarmSetting, AsphaltMixingStationAlarmSettingDto, CreateUpdateAsphaltMixingStationAlarmSettingDto>,
            IAsphaltMixingStationAlarmSettingAppService, ITransientDependency
    {
        public AsphaltMixingStationAlarmSettingAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        /// <summary>
        /// Used for every response, from GetAsync and both lists through to the results of create
        /// and update.
        /// </summary>
        protected override AsphaltMixingStationAlarmSettingDto MapToDto(AsphaltMixingStationAlarmSetting entity) => Mapper.Map(entity);
        protected override AsphaltMixingStationAlarmSetting MapToEntity(CreateUpdateAsphaltMixingStationAlarmSettingDto input) => Mapper.Map(input);
        /// <summary>
        /// Writes onto the entity UpdateAsync already loaded and tracked, so its SaveChangesAsync
        /// sees those members as modified and stamps LastModificationTime.
        /// </summary>
        protected override void MapToEntity(CreateUpdateAsphaltMixingStationAlarmSettingDto input, AsphaltMixingStationAlarmSetting entity) => Mapper.Map(input, entity);
    }
}
