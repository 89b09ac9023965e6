/*
 * Base for the entity services. GetAsync and GetListAsync each check GetPolicyName and then read
 * through the shared DbContext. Subclasses supply MapToDto and a DefaultSorting string, and narrow
 * the list by overriding CreateFilteredQuery. GetListAsync sorts, counts and pages the filtered
 * query in that order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// Get and paged list of an entity, guarded by GetPolicyName (none when null); the list is
    /// sorted by DefaultSorting unless the input says otherwise.
    /// </summary>
    public abstract class AsphaltMixingStationReadOnlyAppService<TEntity, TDto, TGetListInput> : AsphaltMixingStationAppService
        where TEntity : class
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        /// <summary>
        /// Left null, CheckPolicyAsync skips the check, so reads are open unless a subclass names a
        /// permission.
        /// </summary>
        protected virtual string GetPolicyName => null;
        /// <summary>
        /// A System.Linq.Dynamic.Core ordering string such as "RecordTime desc", used whenever the
        /// request leaves Sorting blank.
        /// </summary>
        protected abstract string DefaultSorting { get; }

        protected AsphaltMixingStationReadOnlyAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        protected abstract TDto MapToDto(TEntity entity);

        /// <summary>
        /// The default ignores the input and lists every row of the entity.
        /// </summary>
        protected virtual IQueryable<TEntity> CreateFilteredQuery(TGetListInput input)
        {
            return Db.Set<TEntity>();
        }

        public async Task<TDto> GetAsync(Guid id)
        {
            await CheckPolicyAsync(GetPolicyName);
            // An unknown id surfaces as KeyNotFoundException, which becomes 404.
            return MapToDto(await GetEntityByIdAsync<TEntity>(id));
        }

        public async Task<PagedResultDto<TDto>> GetListAsync(TGetListInput input)
        {
            await CheckPolicyAsync(GetPolicyName);
            return await GetPagedListAsync(CreateFilteredQuery(input), input, DefaultSorting, MapToDto);
        }
    }
}
