/*
 * Registers this module's feature group with ABP and defines one on/off feature that switches the
 * module on.
 */
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.AsphaltMixingStation.Features
{
    public class AsphaltMixingStationFeatureDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            var group = context.AddGroup(AsphaltMixingStationFeatures.GroupName, L("AsphaltMixingStation"));

            // The default is off because false.ToString() gives "False". ToggleStringValueType
            // makes the value a switch, and the feature is shown to clients and available to the
            // host.
            group.AddFeature(AsphaltMixingStationFeatures.EnableModule, defaultValue: false.ToString(), displayName: L("Feature:EnableModule"), description: L("Feature:EnableModuleDescription"), valueType: new ToggleStringValueType(), isVisibleToClients: true, isAvailableToHost: true);
        }
        /// <summary>
        /// Builds localizable display text from a key in AsphaltMixingStationResource.
        /// </summary>
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<AsphaltMixingStationResource>(name);
        }
    }
}
