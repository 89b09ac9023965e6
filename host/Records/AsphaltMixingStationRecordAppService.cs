/*
 * Serves batch records: the inherited get and filtered paged list, dashboard counts and sums, a
 * 30-day daily quantity series, closing a record, a level-filtered alarm list, and re-evaluating a
 * client's records against its current alarm setting. Plain reads check the record view
 * permission. Closing, the alarm list and the refresh check the alarm-record permission instead.
 * Client, time range and unqualified filtering all come from CreateFilteredQuery, which the
 * inherited list and the alarm list share, so a change there affects both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public class AsphaltMixingStationRecordAppService
        : AsphaltMixingStationReadOnlyAppService<AsphaltMixingStationRecord, AsphaltMixingStationRecordDto, AsphaltMixingStationRecordPagedAndSortedResultRequestDto>,
            IAsphaltMixingStationRecordAppService, ITransientDependency
    {
        protected override string GetPolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationRecord.Default;
        /// <summary>
        /// Newest first when the request gives no sorting, for both the plain list and the alarm
        /// list.
        /// </summary>
        protected override string DefaultSorting => "RecordTime desc";

        public AsphaltMixingStationRecordAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        protected override AsphaltMixingStationRecordDto MapToDto(AsphaltMixingStationRecord entity) => Mapper.Map(entity);

        public async Task<AsphaltMixingStationRecordQtyReportDto> GetQtyReportAsync()
        {
            await CheckPolicyAsync(GetPolicyName);
            // Today counts from midnight up to but not including the next midnight. GetRecords
            // supplies the lower bound and CountAsync's predicate the upper one, so records
            // stamped later than today are excluded.
            return new AsphaltMixingStationRecordQtyReportDto
            {
                All = await Db.Records.CountAsync(),
                Today = await GetRecords(null, DateTime.Today, null).CountAsync(r => r.RecordTime < DateTime.Today.AddDays(1))
            };
        }

        public async Task<AsphaltMixingStationRecordPriceReportDto> GetPriceReportAsync(DateTime startTime, DateTime endTime)
        {
            await CheckPolicyAsync(GetPolicyName);
            // Both ends of the range are inclusive, and the three totals are computed as three
            // separate queries over the same filter.
            var records = GetRecords(null, startTime, endTime);
            return new AsphaltMixingStationRecordPriceReportDto
            {
                EachQty = await records.SumAsync(r => r.EachQty),
                Qty = await records.SumAsync(r => r.Qty),
                AsphaltQty = await records.SumAsync(r => r.AsphaltQty)
            };
        }

        public async Task<List<AsphaltMixingStationRecordDayReportDto>> GetDayReportListAsync()
        {
            await CheckPolicyAsync(GetPolicyName);
            // AddDays(-29) covers today and the 29 days before it, 30 days in all. Days without
            // records are absent, not zero. For example, records at 08:00 and 17:30 on one day
            // both truncate to that midnight and add into a single entry.
            var days = await SumQtyAsync(DateTime.Today.AddDays(-29), t => t.Date);
            return days.Select(d => new AsphaltMixingStationRecordDayReportDto { Day = d.Time, Qty = d.Qty }).ToList();
        }

        public async Task<AsphaltMixingStationRecordDto> CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input)
        {
            // Closing uses the alarm-record permission, not the record view permission.
            await CheckPolicyAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.Default);
            var record = await GetEntityByIdAsync<AsphaltMixingStationRecord>(id);
            // Copies only the close input's members onto the tracked record. The production data
            // and alarm results stay as stored.
            Mapper.Map(input, record);
            await Db.SaveChangesAsync();
            return Mapper.Map(record);
        }

        /// <summary>
        /// The unqualified records; one with an alarm level only where the caller may view that
        /// level (ViewCJ, ViewZJ, ViewGJ).
        /// </summary>
        public async Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetAlarmListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input)
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.Default);
            // The three level permissions are read once up front, so they enter the translated
            // query as constant flags.
            var primary = await PermissionChecker.IsGrantedAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewCJ);
            var middle = await PermissionChecker.IsGrantedAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewZJ);
            var high = await PermissionChecker.IsGrantedAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewGJ);
            // Unqualified records whose MaxAlarmLevel is None always pass. For example, a caller
            // holding only ViewZJ sees None and Middle rows but not Primary or High ones.
            var records = CreateFilteredQuery(input).Where(r => !r.IsQualified && (r.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.None
                || primary && r.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.Primary
                || middle && r.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.Middle
                || high && r.MaxAlarmLevel == AsphaltMixingStationAlarmLevel.High));
            // Sorting and paging are the same as in the plain list.
            return await GetPagedListAsync(records, input, DefaultSorting, MapToDto);
        }

        /// <summary>
        /// Applies the client's current alarm setting to each of its records: a record is
        /// unqualified where its asphalt content, else its roller temperature, is out of bounds.
        /// </summary>
        public async Task<string> RefreshAlarmStateAsync(Guid clientId)
        {
            await CheckPolicyAsync(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.Default);
            // An unknown client throws 404 before any record changes.
            var client = await GetEntityByIdAsync<AsphaltMixingStationClient>(clientId);
            // A dangling AlarmSettingId makes FindAsync return null, which is treated the same as
            // having no setting.
            var setting = client.AlarmSettingId.HasValue ? await Db.AlarmSettings.FindAsync(client.AlarmSettingId.Value) : null;
            // Loads all of the client's records into memory. The loop changes the tracked
            // instances and a single save writes them all.
            var records = await Db.Records.Where(r => r.ClientId == clientId).ToListAsync();
            foreach (var record in records)
            {
                record.SettingId = setting?.Id;
                record.SettingMaxAsphaltContent = setting?.MaxAsphaltContent ?? 0;
                record.SettingMinAsphaltContent = setting?.MinAsphaltContent ?? 0;
                record.AlarmType = GetAlarmType(record, setting);
                // The per-category levels and MaxAlarmLevel are not touched, so the alarm list's
                // level filter keeps using the stored levels.
                record.IsQualified = record.AlarmType == AsphaltMixingStationAlarmType.None;
            }
            await Db.SaveChangesAsync();
            // For example, "120 records refreshed, 7 unqualified". The unqualified count is taken
            // from the in-memory records after the save.
            return $"{records.Count} records refreshed, {records.Count(r => !r.IsQualified)} unqualified";
        }

        private static AsphaltMixingStationAlarmType GetAlarmType(AsphaltMixingStationRecord record, AsphaltMixingStationAlarmSetting setting)
        {
            if (setting == null)
            {
                // Without a setting no record can be out of bounds, so every one becomes
                // qualified.
                return AsphaltMixingStationAlarmType.None;
            }
            // The bounds are inclusive. With Max 5.8 and Min 4.2, a content of 5.8 passes and 5.9
            // gives AsphaltContent.
            if (record.AsphaltContent > setting.MaxAsphaltContent || record.AsphaltContent < setting.MinAsphaltContent)
            {
                return AsphaltMixingStationAlarmType.AsphaltContent;
            }
            // Reached only when the asphalt content is within range. For example, with bounds 150
            // to 180, a roller temperature of 185 gives RollerTemperature.
            if (record.RollerTemperature > setting.MaxRollerTemperature || record.RollerTemperature < setting.MinRollerTemperature)
            {
                return AsphaltMixingStationAlarmType.RollerTemperature;
            }
            return AsphaltMixingStationAlarmType.None;
        }

        protected override IQueryable<AsphaltMixingStationRecord> CreateFilteredQuery(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input)
        {
            // Each filter applies only when given. OnlyAlarm adds the unqualified condition on top
            // of the client and time filters.
            return GetRecords(input.ClientId, input.StartTime, input.EndTime).WhereIf(input.OnlyAlarm, r => !r.IsQualified);
        }
    }
}
