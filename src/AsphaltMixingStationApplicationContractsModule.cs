/*
 * ABP module for the application contracts layer; its DependsOn list makes ABP load the shared
 * domain, DDD contracts and authorization modules before this one.
 */
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    [DependsOn(
        typeof(AsphaltMixingStationDomainSharedModule),
        typeof(AbpDddApplicationContractsModule),
        typeof(AbpAuthorizationModule))]
    public class AsphaltMixingStationApplicationContractsModule : AbpModule
    {
    }
}
