/*
 * Serves the station's report data from the Records and Details tables. It builds a detail summary
 * summed per material, quantity totals over rolling windows of 24 hours, 30 days and 12 months,
 * and per-title time series of asphalt content and overproof over the last 24 hours. Each public
 * method checks a permission before it queries. The three window methods differ only in the start
 * time and truncating function they hand to GetQtyReportAsync, which passes both to the inherited
 * SumQtyAsync. The two series methods load rows sorted by time and let ToSeries split them by
 * title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public class AsphaltMixingStationReportAppService : AsphaltMixingStationAppService, IAsphaltMixingStationReportAppService, ITransientDependency
    {
        public AsphaltMixingStationReportAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        /// <summary>
        /// The details of the matching records, QtyHope and Qty summed for each project, device,
        /// client, recipe and material.
        /// </summary>
        public async Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input)
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.AsphaltMixingStationReport.DetailReport);
            // The join is inner, so a record without details adds no row; rows come back ungrouped
            // and are summed in memory below.
            var rows = await (
                from r in GetRecords(input.ClientId, input.StartTime, input.EndTime)
                join d in Db.Details on r.Id equals d.RecordId
                select new AsphaltMixingStationDetailReportDto
                {
                    ProjectName = r.ProjectName, DeviceNo = r.DeviceNo, ClientName = r.ClientName, Recipe = r.Recipe,
                    MaterialTitle = d.MaterialTitle, QtyHope = d.QtyHope, Qty = d.Qty
                }).ToListAsync();
            // Rows equal in all five key fields merge. For example, client A's Stone details with
            // QtyHope 1 and 2 and Qty 1.5 and 2.5 become one row with QtyHope 3 and Qty 4.
            return new ListResultDto<AsphaltMixingStationDetailReportDto>(rows
                .GroupBy(x => (x.ProjectName, x.DeviceNo, x.ClientName, x.Recipe, x.MaterialTitle))
                .Select(g => new AsphaltMixingStationDetailReportDto
                {
                    ProjectName = g.Key.ProjectName, DeviceNo = g.Key.DeviceNo, ClientName = g.Key.ClientName, Recipe = g.Key.Recipe,
                    MaterialTitle = g.Key.MaterialTitle, QtyHope = g.Sum(x => x.QtyHope), Qty = g.Sum(x => x.Qty)
                }).ToList());
        }

        public async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync()
        {
            // At 14:37 this gives 14:00 today. Starting 23 hours earlier, at 15:00 yesterday,
            // makes 24 hourly buckets that include the current partial hour.
            var hour = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
            return await GetQtyReportAsync(hour.AddHours(-23), t => t.Date.AddHours(t.Hour));
        }

        public async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync()
        {
            // Today minus 29 days spans 30 calendar days including today; each time is cut to its
            // midnight.
            return await GetQtyReportAsync(DateTime.Today.AddDays(-29), t => t.Date);
        }

        public async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync()
        {
            // The first day of this month, moved back 11 months, gives 12 monthly buckets
            // including the current one; each time is cut to the first of its month.
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            return await GetQtyReportAsync(month.AddMonths(-11), t => new DateTime(t.Year, t.Month, 1));
        }

        /// <summary>
        /// The asphalt content of the last 24 hours' records, one series for each client.
        /// </summary>
        public async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync()
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.Home.Default);
            // A rolling 24 hours from now, not aligned to whole hours as in the hours report; the
            // time sort gives each series its points oldest first.
            var since = DateTime.Now.AddHours(-24);
            var records = await Db.Records.Where(r => r.RecordTime >= since).OrderBy(r => r.RecordTime).ToListAsync();
            return ToSeries(records, r => r.ClientName, r => r.RecordTime, r => r.AsphaltContent);
        }

        /// <summary>
        /// The overproof of the last 24 hours' details of one material type (named in any case),
        /// one series for each material.
        /// </summary>
        public async Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type)
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.Home.Default);
            // The name is matched ignoring case, so "aGGregate" selects Aggregate; a null or
            // unknown name skips the query and yields an empty list of series.
            var known = Enum.TryParse<AsphaltMixingStationMaterialType>(type, true, out var materialType);
            var since = DateTime.Now.AddHours(-24);
            var details = known
                ? await Db.Details.Where(d => d.MaterialType == materialType && d.ServerTime >= since).OrderBy(d => d.ServerTime).ToListAsync()
                : new List<AsphaltMixingStationDetail>();
            return ToSeries(details, d => d.MaterialTitle, d => d.ServerTime, d => d.Overproof);
        }

        private async Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetQtyReportAsync(DateTime since, Func<DateTime, DateTime> truncate)
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.Home.Default);
            var sums = await SumQtyAsync(since, truncate);
            return new ListResultDto<AsphaltMixingStationTimeValueDto>(sums.Select(s => new AsphaltMixingStationTimeValueDto { Time = s.Time, Value = s.Qty }).ToList());
        }

        /// <summary>
        /// GroupBy keeps each group's rows in source order and orders groups by the first row of
        /// each title, so time-sorted rows give time-sorted series; a null title forms its own
        /// group.
        /// </summary>
        private static ListResultDto<AsphaltMixingStationGroupTimeValueDto> ToSeries<T>(List<T> rows, Func<T, string> title, Func<T, DateTime> time, Func<T, double> value)
        {
            return new ListResultDto<AsphaltMixingStationGroupTimeValueDto>(rows.GroupBy(title).Select(g => new AsphaltMixingStationGroupTimeValueDto
            {
                Title = g.Key,
                Data = g.Select(x => new AsphaltMixingStationTimeValueDto { Time = time(x), Value = value(x) }).ToList()
            }).ToList());
        }
    }
}
