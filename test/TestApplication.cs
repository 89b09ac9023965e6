/*
 * Builds and initializes an ABP application for tests from in-memory settings, pointing each start
 * at a new SQLite file in the temp directory. StartHost runs Start for the HTTP API host module,
 * and Get resolves services from the started application.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Features;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// Starts a module as a program does, on its own SQLite database file, with the given settings.
    /// </summary>
    public static class TestApplication
    {
        /// <summary>
        /// Configuration key for the module's feature flag under the "Features" section.
        /// </summary>
        public const string EnableModule = "Features:" + AsphaltMixingStationFeatures.EnableModule;

        public static IAbpApplicationWithInternalServiceProvider Start<TModule>(params (string Key, string Value)[] settings)
            where TModule : IAbpModule
        {
            // ToDictionary throws if two settings share a key; the two keys set below override any
            // caller value.
            var values = settings.ToDictionary(s => s.Key, s => s.Value);
            values["Abp:Telemetry:IsEnabled"] = "false";
            // A new GUID per call gives every start its own database file.
            values["ConnectionStrings:Default"] = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(values).Build();
            var application = AbpApplicationFactory.Create<TModule>(options => options.Services.ReplaceConfiguration(configuration));
            application.Initialize();
            return application;
        }

        public static IAbpApplicationWithInternalServiceProvider StartHost(bool enableModule = true)
        {
            // bool.ToString yields "True" or "False".
            return Start<AsphaltMixingStationHttpApiHostModule>((EnableModule, enableModule.ToString()));
        }

        public static T Get<T>(this IAbpApplicationWithInternalServiceProvider application)
        {
            // Throws if T is not registered.
            return application.ServiceProvider.GetRequiredService<T>();
        }
    }
}
