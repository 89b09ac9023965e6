using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// What the module's application services share: the database, the permission checks, the
    /// mapper, and finding, sorting and paging rows.
    /// </summary>
    public abstract class AsphaltMixingStationAppService
    {
        protected AsphaltMixingStationDbContext Db { get; }
        protected PermissionChecker PermissionChecker { get; }
        protected AsphaltMixingStationMapper Mapper { get; } = new();

        protected AsphaltMixingStationAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
        {
            Db = db;
            PermissionChecker = permissionChecker;
        }

        /// <summary>
        /// Throws AbpAuthorizationException unless the permission is granted; null checks nothing.
        /// </summary>
        protected async Task CheckPolicyAsync(string permission)
        {
            if (permission != null)
            {
                await PermissionChecker.CheckAsync(permission);
            }
        }

        protected async Task<TEntity> GetEntityByIdAsync<TEntity>(Guid id) where TEntity : class
        {
            return await Db.FindAsync<TEntity>(id)
                ?? throw new KeyNotFoundException($"There is no {typeof(TEntity).Name} with id {id}.");
        }

        /// <summary>
        /// Sorts by input.Sorting, else by defaultSorting, counts, then takes the requested page.
        /// </summary>
        protected static async Task<PagedResultDto<TDto>> GetPagedListAsync<TEntity, TDto>(IQueryable<TEntity> query,
            PagedAndSortedResultRequestDto input, string defaultSorting, Func<TEntity, TDto> map)
        {
            var sorted = query.OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? defaultSorting : input.Sorting);
            var totalCount = await sorted.LongCountAsync();
            var entities = await sorted.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            return new PagedResultDto<TDto>(totalCount, entities.Select(map).ToList());
        }
    }
}
