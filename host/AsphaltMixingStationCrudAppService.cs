/*
 * Adds create, update, delete and an unpaged list of all rows on top of the read-only base. Each
 * public method checks its policy first and then works through the shared DbContext, so a refused
 * check leaves the database untouched. Create and update save at once and return the entity mapped
 * back to a DTO, including the values the context stamped during the save.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// Adds all-list, create, update and delete of a named entity, each guarded by its policy name
    /// (none when null). Lists are sorted by Name.
    /// </summary>
    public abstract class AsphaltMixingStationCrudAppService<TEntity, TDto, TCreateUpdateInput>
        : AsphaltMixingStationReadOnlyAppService<TEntity, TDto, PagedAndSortedResultRequestDto>
        where TEntity : class
    {
        /// <summary>
        /// This is the Linq.Dynamic ordering that GetListAsync uses when input.Sorting is blank, so
        /// every TEntity used here needs a Name member.
        /// </summary>
        protected override string DefaultSorting => "Name";
        protected virtual string CreatePolicyName => null;
        protected virtual string UpdatePolicyName => null;
        protected virtual string DeletePolicyName => null;

        protected AsphaltMixingStationCrudAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        protected abstract TEntity MapToEntity(TCreateUpdateInput input);
        /// <summary>
        /// Must change the given tracked instance in place. UpdateAsync saves that instance and
        /// never re-reads it.
        /// </summary>
        protected abstract void MapToEntity(TCreateUpdateInput input, TEntity entity);

        public async Task<ListResultDto<TDto>> GetAllListAsync()
        {
            await CheckPolicyAsync(GetPolicyName);
            // Name is written out here instead of DefaultSorting, so overriding DefaultSorting
            // does not change this list. It loads every row without paging.
            var entities = await Db.Set<TEntity>().OrderBy("Name").ToListAsync();
            return new ListResultDto<TDto>(entities.Select(MapToDto).ToList());
        }

        public async Task<TDto> CreateAsync(TCreateUpdateInput input)
        {
            await CheckPolicyAsync(CreatePolicyName);
            var entity = MapToEntity(input);
            Db.Add(entity);
            await Db.SaveChangesAsync();
            return MapToDto(entity);
        }

        public async Task<TDto> UpdateAsync(Guid id, TCreateUpdateInput input)
        {
            await CheckPolicyAsync(UpdatePolicyName);
            // An unknown id throws KeyNotFoundException before any change is made, and the host
            // turns that into a 404.
            var entity = await GetEntityByIdAsync<TEntity>(id);
            MapToEntity(input, entity);
            await Db.SaveChangesAsync();
            return MapToDto(entity);
        }

        public async Task DeleteAsync(Guid id)
        {
            await CheckPolicyAsync(DeletePolicyName);
            // Loads the entity before removing it, so deleting an unknown id fails with 404
            // instead of silently doing nothing.
            Db.Remove(await GetEntityByIdAsync<TEntity>(id));
            await Db.SaveChangesAsync();
        }
    }
}
