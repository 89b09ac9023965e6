/*
 * Client CRUD over the shared base. Unlike the alarm-setting service, each operation is tied to
 * its own client permission name, checked before any database work. Reads, lists and mapping come
 * from the base unchanged.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients
{
    public class AsphaltMixingStationClientAppService
        : AsphaltMixingStationCrudAppService<AsphaltMixingStationClient, AsphaltMixingStationClientDto, CreateUpdateAsphaltMixingStationClientDto>,
            IAsphaltMixingStationClientAppService, ITransientDependency
    {
        /// <summary>
        /// Guards GetAsync, GetListAsync and GetAllListAsync alike, since all three use
        /// GetPolicyName.
        /// </summary>
        protected override string GetPolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationClient.Default;
        protected override string CreatePolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationClient.Create;
        protected override string UpdatePolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationClient.Update;
        /// <summary>
        /// Delete has its own permission, separate from update.
        /// </summary>
        protected override string DeletePolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationClient.Delete;

        public AsphaltMixingStationClientAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        protected override AsphaltMixingStationClientDto MapToDto(AsphaltMixingStationClient entity) => Mapper.Map(entity);
        protected override AsphaltMixingStationClient MapToEntity(CreateUpdateAsphaltMixingStationClientDto input) => Mapper.Map(input);
        /// <summary>
        /// Updates the tracked entity in place so UpdateAsync's save writes the changed members and
        /// stamps LastModificationTime.
        /// </summary>
        protected override void MapToEntity(CreateUpdateAsphaltMixingStationClientDto input, AsphaltMixingStationClient entity) => Mapper.Map(input, entity);
    }
}
