using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;
using Volo.Abp.SimpleStateChecking;
using Xunit;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    [DependsOn(typeof(AsphaltMixingStationApplicationContractsModule))]
    public class ContractsTestModule : AbpModule
    {
    }

    public class DefinitionTests
    {
        private static IAbpApplicationWithInternalServiceProvider Start(string enableModule)
        {
            var settings = new Dictionary<string, string> { ["Abp:Telemetry:IsEnabled"] = "false" };
            if (enableModule != null)
            {
                settings["Features:Ics.AsphaltMixingStation.EnableModule"] = enableModule;
            }
            var app = AbpApplicationFactory.Create<ContractsTestModule>(options =>
                options.Services.ReplaceConfiguration(new ConfigurationBuilder().AddInMemoryCollection(settings).Build()));
            app.Initialize();
            return app;
        }

        [Fact]
        public async Task Permissions_are_defined_and_follow_the_EnableModule_feature()
        {
            using var app = Start(null);
            var group = app.ServiceProvider.GetRequiredService<PermissionDefinitionManager>()
                .GetGroup(AsphaltMixingStationPermissions.GroupName);
            var all = group.GetPermissionsWithChildren();

            Assert.Equal(new[]
            {
                AsphaltMixingStationPermissions.Home.Default,
                AsphaltMixingStationPermissions.AsphaltMixingStationClient.Default,
                AsphaltMixingStationPermissions.AsphaltMixingStationClient.Create,
                AsphaltMixingStationPermissions.AsphaltMixingStationClient.Update,
                AsphaltMixingStationPermissions.AsphaltMixingStationClient.Delete,
                AsphaltMixingStationPermissions.AsphaltMixingStationClient.Recipe,
                AsphaltMixingStationPermissions.AsphaltMixingStationRecord.Default,
                AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.Default,
                AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewCJ,
                AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewZJ,
                AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewGJ,
                AsphaltMixingStationPermissions.AsphaltMixingStationReport.DetailReport
            }, all.Select(p => p.Name));
            Assert.Equal(5, group.Permissions.Count);
            Assert.All(all, p => Assert.IsType<AsphaltMixingStationEnableSimpleStateChecker>(Assert.Single(p.StateCheckers)));

            var client = all[1];
            Assert.False(await app.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>().IsEnabledAsync(client));

            using var enabled = Start("true");
            var child = enabled.ServiceProvider.GetRequiredService<PermissionDefinitionManager>()
                .GetOrNull(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewGJ);
            Assert.True(await enabled.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>().IsEnabledAsync(child));
        }
    }
}
