// Stand-in for the ABP package Volo.Abp.Features (not served): feature definitions, a definition
// manager that runs every provider, and a feature checker that reads configuration
// Features:<name>, else the feature's default value.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features
{
    [ExposeServices(typeof(FeatureDefinitionProvider))]
    public abstract class FeatureDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null);
    }

    public class FeatureGroupDefinition
    {
        private readonly Dictionary<string, FeatureDefinition> _features;

        public FeatureGroupDefinition(Dictionary<string, FeatureDefinition> features)
        {
            _features = features;
        }

        public FeatureDefinition AddFeature(string name, string defaultValue = null, LocalizableString displayName = null,
            LocalizableString description = null, ToggleStringValueType valueType = null, bool isVisibleToClients = true,
            bool isAvailableToHost = true)
        {
            // Only the name and default value are kept; ABP also keeps the display name,
            // description, value type and visibility flags passed in.
            return _features[name] = new FeatureDefinition { Name = name, DefaultValue = defaultValue };
        }
    }

    public class FeatureDefinition
    {
        public string Name { get; set; }
        public string DefaultValue { get; set; }
    }

    public class FeatureDefinitionManager : IFeatureDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, FeatureDefinition> _features = new();

        public FeatureDefinitionManager(IEnumerable<FeatureDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null)
        {
            return new FeatureGroupDefinition(_features);
        }

        public FeatureDefinition Get(string name)
        {
            return _features[name];
        }
    }

    public interface IFeatureChecker
    {
        Task<bool> IsEnabledAsync(string name);
    }

    public class FeatureChecker : IFeatureChecker, ITransientDependency
    {
        private readonly IConfiguration _configuration;
        private readonly FeatureDefinitionManager _definitions;

        public FeatureChecker(IConfiguration configuration, FeatureDefinitionManager definitions)
        {
            _configuration = configuration;
            _definitions = definitions;
        }

        public Task<bool> IsEnabledAsync(string name)
        {
            var value = _configuration["Features:" + name] ?? _definitions.Get(name).DefaultValue;
            // A value that is not a boolean gives false here; ABP's checker throws for it.
            return Task.FromResult(bool.TryParse(value, out var enabled) && enabled);
        }
    }
}
