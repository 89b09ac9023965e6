using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// The back end: the database and the application services of the module.
    /// </summary>
    [DependsOn(typeof(AsphaltMixingStationApplicationContractsModule))]
    public class AsphaltMixingStationHttpApiHostModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var connectionString = context.Services.GetConfiguration().GetConnectionString("Default");
            context.Services.AddDbContext<AsphaltMixingStationDbContext>(options => options.UseSqlite(connectionString));
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            using (var scope = context.ServiceProvider.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreated();
            }
            // Every caller signs in as the host's admin, who holds all of the module's permissions.
            context.ServiceProvider.GetRequiredService<PermissionChecker>().GrantedNames
                .UnionWith(AsphaltMixingStationPermissions.GetAll());
        }
    }
}
