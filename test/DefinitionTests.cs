/*
 * Starts only the contracts module and checks that the module's permission definitions match its
 * permission names. Each definition is guarded by one state checker that stays off until
 * configuration turns the EnableModule feature on.
 */
using System.Linq;
using System.Threading.Tasks;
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
        [Fact]
        public async Task Permissions_are_defined_and_follow_the_EnableModule_feature()
        {
            using var app = TestApplication.Start<ContractsTestModule>();
            var group = app.Get<PermissionDefinitionManager>()
                .GetGroup(AsphaltMixingStationPermissions.GroupName);
            var all = group.GetPermissionsWithChildren();

            // Every name of the module but the group's and the alarm setting's, which Define leaves out.
            Assert.Equal(AsphaltMixingStationPermissions.GetAll().Where(n => n.Contains('.') && !n.Contains("AlarmSetting")).OrderBy(n => n),
                all.Select(p => p.Name).OrderBy(n => n));
            // Five top-level permissions; the rest are their children.
            Assert.Equal(5, group.Permissions.Count);
            Assert.All(all, p => Assert.IsType<AsphaltMixingStationEnableSimpleStateChecker>(Assert.Single(p.StateCheckers)));

            // GetPermissionsWithChildren lists each permission before its children, depth first,
            // so index 1 is the first permission's first child, or the second permission if the
            // first has none.
            var client = all[1];
            Assert.False(await app.Get<ISimpleStateCheckerManager<PermissionDefinition>>().IsEnabledAsync(client));

            using var enabled = TestApplication.Start<ContractsTestModule>((TestApplication.EnableModule, "true"));
            // GetOrNull searches every level of children, so ViewGJ is found wherever it sits.
            var child = enabled.Get<PermissionDefinitionManager>()
                .GetOrNull(AsphaltMixingStationPermissions.AsphaltMixingStationAlarmRecord.ViewGJ);
            Assert.True(await enabled.Get<ISimpleStateCheckerManager<PermissionDefinition>>().IsEnabledAsync(child));
        }
    }
}
