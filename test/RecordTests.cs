/*
 * Runs the record, detail and report application services against a host and database seeded in
 * the constructor. The seed holds two clients, one alarm setting and four records of quantity 1,
 * 2, 4 and 8. Because xUnit builds a new instance for each test, every test gets its own host and
 * data, and Dispose ends the host. The distinct powers of two let a sum name exactly which records
 * a filter or report kept. Tests that read _r1, _r2 or a new record after a service call rely on
 * the service changing the same tracked instances the constructor added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Xunit;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Enums;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Level = Zalvotia.Ics.AsphaltMixingStation.Enums.AsphaltMixingStationAlarmLevel;
using AlarmType = Zalvotia.Ics.AsphaltMixingStation.Enums.AsphaltMixingStationAlarmType;
using ViewPermissions = Zalvotia.Ics.AsphaltMixingStation.Permissions.AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// Client A (alarm setting: asphalt content 4.5 to 5.5, roller temperature 150 to 180) has r1
    /// (1 minute ago) and r2 (2 minutes ago); client B (no setting) has r3 (20 hours ago) and r4
    /// (40 days ago). Each record has a Stone (aggregate) and an Asphalt detail.
    /// </summary>
    public class RecordTests : IDisposable
    {
        private readonly IAbpApplicationWithInternalServiceProvider _app = TestApplication.StartHost();
        private readonly AsphaltMixingStationDbContext _db;
        private readonly AsphaltMixingStationRecord _r1, _r2, _r4;
        private readonly Guid _clientA = Guid.NewGuid(), _clientB = Guid.NewGuid();
        private IAsphaltMixingStationRecordAppService Records => _app.Get<IAsphaltMixingStationRecordAppService>();
        private IAsphaltMixingStationReportAppService Reports => _app.Get<IAsphaltMixingStationReportAppService>();

        public RecordTests()
        {
            _db = _app.Get<AsphaltMixingStationDbContext>();
            var setting = new AsphaltMixingStationAlarmSetting { Id = Guid.NewGuid(), MinAsphaltContent = 4.5, MaxAsphaltContent = 5.5, MinRollerTemperature = 150, MaxRollerTemperature = 180 };
            // Client B has no alarm setting, which the refresh test relies on.
            _db.AddRange(setting, new AsphaltMixingStationClient { Id = _clientA, AlarmSettingId = setting.Id }, new AsphaltMixingStationClient { Id = _clientB });
            _r1 = AddRecord(_clientA, DateTime.Now.AddMinutes(-1), 1, 5.0, true, Level.None);
            _r2 = AddRecord(_clientA, DateTime.Now.AddMinutes(-2), 2, 6.0, false, Level.Primary);
            AddRecord(_clientB, DateTime.Now.AddHours(-20), 4, 5.0, false, Level.None);
            _r4 = AddRecord(_clientB, DateTime.Now.AddDays(-40), 8, 5.0, false, Level.High);
            _db.SaveChanges();
        }

        private AsphaltMixingStationRecord AddRecord(Guid clientId, DateTime time, double qty, double asphaltContent, bool isQualified, Level level)
        {
            // EachQty is ten times qty and AsphaltQty a twentieth of it; RollerTemperature 160
            // lies inside the setting's 150 to 180.
            var record = new AsphaltMixingStationRecord
            {
                Id = Guid.NewGuid(), ClientId = clientId, ClientName = clientId == _clientA ? "A" : "B", ProjectName = "P", RecordTime = time, Qty = qty,
                EachQty = 10 * qty, AsphaltQty = qty / 20, AsphaltContent = asphaltContent, RollerTemperature = 160, IsQualified = isQualified, MaxAlarmLevel = level
            };
            _db.Add(record);
            // Stone's Qty is qty plus 0.5 and its Overproof three times qty; the Asphalt detail
            // takes Index 0 so it sorts before Stone.
            _db.Details.Add(new AsphaltMixingStationDetail { RecordId = record.Id, Index = 1, ServerTime = time, MaterialTitle = "Stone", MaterialType = AsphaltMixingStationMaterialType.Aggregate, QtyHope = qty, Qty = qty + 0.5, Overproof = 3 * qty });
            _db.Details.Add(new AsphaltMixingStationDetail { RecordId = record.Id, Index = 0, ServerTime = time, MaterialTitle = "Asphalt", MaterialType = AsphaltMixingStationMaterialType.Asphalt, QtyHope = qty / 20, Qty = qty / 20 });
            return record;
        }

        public void Dispose() => _app.Dispose();

        /// <summary>The records by their Qty, which tells them apart.</summary>
        private static double[] Qty(PagedResultDto<AsphaltMixingStationRecordDto> records) => records.Items.Select(r => r.Qty).ToArray();

        [Fact]
        public async Task Records_are_listed_newest_first_filtered_sorted_and_paged()
        {
            // Newest first: r1 (1 minute), r2 (2 minutes), r3 (20 hours), r4 (40 days).
            Assert.Equal(new[] { 1d, 2, 4, 8 }, Qty(await Records.GetListAsync(new())));
            Assert.Equal(new[] { 4d, 8 }, Qty(await Records.GetListAsync(new() { ClientId = _clientB })));
            // The window from one day ago to 1.5 minutes ago holds r2 and r3, leaving out r1,
            // which is newer, and r4.
            Assert.Equal(new[] { 2d, 4 }, Qty(await Records.GetListAsync(new() { StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddMinutes(-1.5) })));
            // These are the three records seeded unqualified; r3 is kept although its level is
            // None.
            Assert.Equal(new[] { 2d, 4, 8 }, Qty(await Records.GetListAsync(new() { OnlyAlarm = true })));
            // Qty desc gives 8, 4, 2, 1; skipping one and taking one leaves 4, while TotalCount
            // still counts all four.
            var page = await Records.GetListAsync(new() { Sorting = "Qty desc", SkipCount = 1, MaxResultCount = 1 });
            Assert.Equal(new[] { 4d }, Qty(page));
            Assert.Equal(4, page.TotalCount);
            Assert.Equal(2, (await Records.GetAsync(_r2.Id)).Qty);
            await Assert.ThrowsAsync<KeyNotFoundException>(() => Records.GetAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task Record_reports_count_sum_and_group_by_day()
        {
            var qty = await Records.GetQtyReportAsync();
            // Today counts r1 and r2, plus r3 when 20 hours ago still fell on today's date; r4 is
            // never counted.
            Assert.Equal((4, DateTime.Now.AddHours(-20).Date == DateTime.Today ? 3 : 2), (qty.All, qty.Today));
            var price = await Records.GetPriceReportAsync(DateTime.Now.AddHours(-1), DateTime.Now);
            // The last hour holds r1 and r2: Qty 1 + 2 = 3, EachQty 30, AsphaltQty 0.05 + 0.1 =
            // 0.15, rounded to absorb floating-point error.
            Assert.Equal((30, 3, 0.15), (price.EachQty, price.Qty, Math.Round(price.AsphaltQty, 2)));
            var days = await Records.GetDayReportListAsync();
            // The sum 7 = 1 + 2 + 4 shows the day list leaves out r4, 40 days back, and it ends at
            // today.
            Assert.Equal((DateTime.Today, 7), (days.Last().Day, days.Sum(d => d.Qty)));
        }

        [Fact]
        public async Task An_alarm_is_closed()
        {
            await Records.CloseAsync(_r2.Id, new CloseAsphaltMixingStationRecordDto { IsClosed = true, CloserName = "Li", Reason = "R", TreatmentMethod = "T", Result = "OK", CloseTime = DateTime.Today });
            // Clearing the tracker makes the next read load the record from the database, so the
            // check proves the close was saved.
            _db.ChangeTracker.Clear();
            var record = await Records.GetAsync(_r2.Id);
            Assert.Equal((true, "Li", "R", "T", "OK", DateTime.Today), (record.IsClosed, record.CloserName, record.Reason, record.TreatmentMethod, record.Result, record.CloseTime));
        }

        [Fact]
        public async Task Alarm_list_shows_unqualified_records_of_the_levels_the_caller_may_view()
        {
            Assert.Equal(new[] { 2d, 4, 8 }, Qty(await Records.GetAlarmListAsync(new())));
            var granted = _app.Get<PermissionChecker>().GrantedNames;
            // Without ViewCJ the Primary record r2 drops out; r3, at level None, stays.
            granted.Remove(ViewPermissions.ViewCJ);
            Assert.Equal(new[] { 4d, 8 }, Qty(await Records.GetAlarmListAsync(new())));
            // Without ViewGJ too, the High record r4 also drops, leaving r3 for client B.
            granted.Remove(ViewPermissions.ViewGJ);
            Assert.Equal(new[] { 4d }, Qty(await Records.GetAlarmListAsync(new() { ClientId = _clientB })));
        }

        [Fact]
        public async Task Refresh_applies_the_clients_alarm_setting()
        {
            // This record has a good content of 5.0 but a temperature of 200, above the 180 bound;
            // r2 now breaks both bounds.
            var hot = AddRecord(_clientA, DateTime.Now.AddMinutes(-3), 1, 5.0, true, Level.None);
            hot.RollerTemperature = 200;
            _r2.RollerTemperature = 200;
            _db.SaveChanges();

            Assert.Equal("3 records refreshed, 2 unqualified", await Records.RefreshAlarmStateAsync(_clientA));
            // r2 reports AsphaltContent though it breaks both bounds, so the content bound takes
            // precedence.
            Assert.Equal(new[] { AlarmType.None, AlarmType.AsphaltContent, AlarmType.RollerTemperature }, new[] { _r1, _r2, hot }.Select(r => r.AlarmType));
            // The setting's bounds are copied onto each refreshed record.
            Assert.Equal((true, 5.5, 4.5), (_r1.IsQualified, _r1.SettingMaxAsphaltContent, _r1.SettingMinAsphaltContent));
            Assert.NotNull(_r1.SettingId);

            Assert.Equal("2 records refreshed, 0 unqualified", await Records.RefreshAlarmStateAsync(_clientB));
            // With no setting, r4, seeded unqualified, becomes qualified with no setting id and a
            // zero bound.
            Assert.Equal((true, null, 0d), (_r4.IsQualified, _r4.SettingId, _r4.SettingMaxAsphaltContent));
            // A client id that does not exist throws rather than reporting zero records.
            await Assert.ThrowsAsync<KeyNotFoundException>(() => Records.RefreshAlarmStateAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task Details_are_read_by_index()
        {
            var details = _app.Get<IAsphaltMixingStationDetailAppService>();
            // Ordered by Index: Asphalt (0) before Stone (1).
            Assert.Equal(new[] { "Asphalt", "Stone" }, (await details.GetAllListAsync(_r1.Id)).Select(d => d.MaterialTitle));
            var page = await details.GetListAsync(new PagedAndSortedResultRequestDto { MaxResultCount = 4 });
            // Four records give 8 details; a page of four whose highest Index is 0 shows the list
            // puts every Index-0 detail first.
            Assert.Equal((8, 0), (page.TotalCount, page.Items.Max(d => d.Index)));
            var first = page.Items[0];
            Assert.Equal(first.Qty, (await details.GetAsync(first.Id)).Qty);
            await Assert.ThrowsAsync<KeyNotFoundException>(() => details.GetAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task Detail_report_sums_the_details_of_the_matching_records_per_material()
        {
            var rows = (await Reports.GetDetailReportListAsync(new AsphaltMixingStationDetailReportRequestDto { ClientId = _clientA })).Items;
            // Client A's Stone sums QtyHope 1 + 2 = 3 and Qty 1.5 + 2.5 = 4; its Asphalt sums 0.05
            // + 0.1 = 0.15 both ways. Sorting by QtyHope makes the check independent of group
            // order.
            Assert.Equal(new[] { ("A", "Stone", 3d, 4d), ("A", "Asphalt", 0.15, 0.15) },
                rows.Select(r => (r.ClientName, r.MaterialTitle, Math.Round(r.QtyHope, 2), Math.Round(r.Qty, 2))).OrderByDescending(r => r.Item3));
            // Only r3, from client B with qty 4, lies between one day and one hour ago.
            rows = (await Reports.GetDetailReportListAsync(new AsphaltMixingStationDetailReportRequestDto { StartTime = DateTime.Now.AddDays(-1), EndTime = DateTime.Now.AddHours(-1) })).Items;
            Assert.Equal(new[] { ("B", 4d) }, rows.Where(r => r.MaterialTitle == "Stone").Select(r => (r.ClientName, r.QtyHope)));
        }

        [Fact]
        public async Task Time_reports_sum_qty_per_hour_day_and_month()
        {
            var hours = (await Reports.GetHoursReportListAsync()).Items;
            var days = (await Reports.GetDaysReportListAsync()).Items;
            var months = (await Reports.GetMonthsReportListAsync()).Items;
            // Hours and days both hold r1, r2 and r3 (7); months add r4 from 40 days back, giving
            // 15.
            Assert.Equal((7d, 7d, 15d), (hours.Sum(h => h.Value), days.Sum(d => d.Value), months.Sum(m => m.Value)));
            Assert.All(hours, h => Assert.Equal(0, h.Time.Minute));
            Assert.All(months, m => Assert.Equal(1, m.Time.Day));
            Assert.Equal(DateTime.Today, days.Last().Time);
            Assert.True(months.First().Time < months.Last().Time);
        }

        [Fact]
        public async Task Asphalt_content_and_overproof_series_cover_the_last_24_hours()
        {
            var content = (await Reports.GetAsphaltContentReportListAsync()).Items;
            Assert.Equal(new[] { "A", "B" }, content.Select(s => s.Title).OrderBy(t => t));
            // Client A's points run oldest first: r2 (6.0) then r1 (5.0).
            Assert.Equal(new[] { 6.0, 5.0 }, content.Single(s => s.Title == "A").Data.Select(p => p.Value));

            // The case-insensitive name selects the Stone details of r3, r2 and r1, oldest first,
            // with Overproof 3 × 4, 3 × 2 and 3 × 1; r4 is too old.
            var overproof = Assert.Single((await Reports.GetOverproofReportListAsync("aGGregate")).Items);
            Assert.Equal("Stone", overproof.Title);
            Assert.Equal(new[] { 12d, 6, 3 }, overproof.Data.Select(p => p.Value));
            // Stone is a material title, not a type name, so nothing matches.
            Assert.Empty((await Reports.GetOverproofReportListAsync("Stone")).Items);
        }
    }
}
