/*
 * Drives the client and alarm-setting application services through a full host, and each test
 * starts and disposes its own host. The tests cover create, read, paged and sorted listing,
 * update, delete and the audit times. They also check for KeyNotFoundException on a missing id.
 * Finally, they check refusal with AbpAuthorizationException when the module feature is off or a
 * permission is taken out of the shared PermissionChecker's GrantedNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Xunit;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    public class ClientAndAlarmSettingTests
    {
        [Fact]
        public async Task Clients_are_created_read_listed_updated_and_deleted()
        {
            using var app = TestApplication.StartHost();
            var clients = app.Get<IAsphaltMixingStationClientAppService>();
            // B is created before A, so A coming first in the default page below shows that
            // listing does not follow creation order.
            var b = await clients.CreateAsync(new CreateUpdateAsphaltMixingStationClientDto { Name = "B", DeviceNo = "2" });
            var a = await clients.CreateAsync(new CreateUpdateAsphaltMixingStationClientDto { Name = "A", DeviceNo = "1" });
            Assert.NotEqual(Guid.Empty, a.Id);
            Assert.NotEqual(default, a.CreationTime);
            Assert.Equal("2", (await clients.GetAsync(b.Id)).DeviceNo);

            var page = await clients.GetListAsync(new PagedAndSortedResultRequestDto { MaxResultCount = 1 });
            // TotalCount counts both clients although MaxResultCount returns only one.
            Assert.Equal(2, page.TotalCount);
            Assert.Equal("A", Assert.Single(page.Items).Name);
            // Name desc orders B then A; skipping one leaves A.
            page = await clients.GetListAsync(new PagedAndSortedResultRequestDto { SkipCount = 1, Sorting = "Name desc" });
            Assert.Equal("A", Assert.Single(page.Items).Name);

            var updated = await clients.UpdateAsync(b.Id, new CreateUpdateAsphaltMixingStationClientDto { Name = "C", DeviceNo = "3" });
            Assert.Equal("C", updated.Name);
            Assert.NotNull(updated.LastModificationTime);
            // An update sets LastModificationTime but keeps the CreationTime from the create.
            Assert.Equal(b.CreationTime, updated.CreationTime);

            await clients.DeleteAsync(a.Id);
            // Reading a deleted id throws rather than returning null.
            await Assert.ThrowsAsync<KeyNotFoundException>(() => clients.GetAsync(a.Id));
            Assert.Equal(new[] { "C" }, (await clients.GetAllListAsync()).Items.Select(c => c.Name));
        }

        [Fact]
        public async Task Alarm_settings_work_with_the_feature_off()
        {
            // With the module feature off, alarm-setting calls still succeed, while client calls
            // are refused in the test below.
            using var app = TestApplication.StartHost(enableModule: false);
            var settings = app.Get<IAsphaltMixingStationAlarmSettingAppService>();
            var input = new CreateUpdateAsphaltMixingStationAlarmSettingDto { Name = "Z", MaxAsphaltContent = 5.2, MinAsphaltContent = 4.8 };
            var z = await settings.CreateAsync(input);
            await settings.CreateAsync(new CreateUpdateAsphaltMixingStationAlarmSettingDto { Name = "Y" });
            Assert.Equal(4.8, (await settings.GetAsync(z.Id)).MinAsphaltContent);

            input.MaxRollerTemperature = 180;
            Assert.Equal(180, (await settings.UpdateAsync(z.Id, input)).MaxRollerTemperature);
            // Y comes before Z although Z was created first.
            Assert.Equal(new[] { "Y", "Z" }, (await settings.GetListAsync(new PagedAndSortedResultRequestDto())).Items.Select(s => s.Name));

            await settings.DeleteAsync(z.Id);
            Assert.Equal(new[] { "Y" }, (await settings.GetAllListAsync()).Items.Select(s => s.Name));
            // Updating a deleted setting throws the same KeyNotFoundException as reading a missing
            // client.
            await Assert.ThrowsAsync<KeyNotFoundException>(() => settings.UpdateAsync(z.Id, input));
        }

        [Fact]
        public async Task Client_calls_are_refused_while_the_feature_is_off_or_the_permission_is_not_held()
        {
            using (var off = TestApplication.StartHost(enableModule: false))
            {
                // Even a plain list call is refused while the feature is off, since the module's
                // permissions carry a state checker that follows that feature (see
                // DefinitionTests).
                await Assert.ThrowsAsync<AbpAuthorizationException>(() => off.Get<IAsphaltMixingStationClientAppService>().GetAllListAsync());
            }

            using var app = TestApplication.StartHost();
            // GrantedNames belongs to the singleton checker, so removing the create permission
            // here refuses only creation; listing still works and stays empty because the refused
            // create stored nothing.
            app.Get<PermissionChecker>().GrantedNames.Remove(AsphaltMixingStationPermissions.AsphaltMixingStationClient.Create);
            var clients = app.Get<IAsphaltMixingStationClientAppService>();
            await Assert.ThrowsAsync<AbpAuthorizationException>(() => clients.CreateAsync(new CreateUpdateAsphaltMixingStationClientDto { Name = "A" }));
            Assert.Empty((await clients.GetListAsync(new PagedAndSortedResultRequestDto())).Items);
        }
    }
}
