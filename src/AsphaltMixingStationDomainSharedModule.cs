using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// The module's shared domain types: the enums and the localization resource.
    /// </summary>
    public class AsphaltMixingStationDomainSharedModule : AbpModule
    {
    }
}
