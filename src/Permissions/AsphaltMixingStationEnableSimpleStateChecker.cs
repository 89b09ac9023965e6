/*
 * Permission state checker that reports a permission as enabled only while the named feature is
 * enabled. It resolves IFeatureChecker from the context's service provider on every check instead
 * of holding it, so each check reads current feature state.
 */
using JetBrains.Annotations;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.AsphaltMixingStation.Permissions
{
    public class AsphaltMixingStationEnableSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
    {
        private readonly string _featureName;
        public AsphaltMixingStationEnableSimpleStateChecker([NotNull] string featureName)
        {
            _featureName = featureName;
        }

        public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
        {
            return await context.ServiceProvider.GetRequiredService<IFeatureChecker>().IsEnabledAsync(_featureName);
        }
    }
}
