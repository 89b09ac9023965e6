using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Zalvotia.Ics.AsphaltMixingStation.Records;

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

        /// <summary>
        /// The records of one client and between two times, each only when given.
        /// </summary>
        protected IQueryable<AsphaltMixingStationRecord> GetRecords(Guid? clientId, DateTime? startTime, DateTime? endTime)
        {
            return Db.Records
                .WhereIf(clientId.HasValue, r => r.ClientId == clientId)
                .WhereIf(startTime.HasValue, r => r.RecordTime >= startTime)
                .WhereIf(endTime.HasValue, r => r.RecordTime <= endTime);
        }

        /// <summary>
        /// The sum of record Qty for each period (the start of which truncate gives) since the given
        /// time that has records, oldest first.
        /// </summary>
        protected async Task<List<(DateTime Time, double Qty)>> SumQtyAsync(DateTime since, Func<DateTime, DateTime> truncate)
        {
            var records = await Db.Records.Where(r => r.RecordTime >= since).Select(r => new { r.RecordTime, r.Qty }).ToListAsync();
            return records.GroupBy(r => truncate(r.RecordTime)).OrderBy(g => g.Key).Select(g => (g.Key, g.Sum(r => r.Qty))).ToList();
        }
    }
}
