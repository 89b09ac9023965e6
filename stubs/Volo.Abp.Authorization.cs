// Stand-in for the ABP package Volo.Abp.Authorization (not served): permission definitions, a
// definition manager that runs every provider, and a permission checker. Its GrantedNames stand in
// for sign-in: every caller holds them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }

    public class AbpAuthorizationException : AbpException
    {
        public AbpAuthorizationException(string message) : base(message)
        {
        }
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    [ExposeServices(typeof(PermissionDefinitionProvider))]
    public abstract class PermissionDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);

        public virtual void PostDefine(IPermissionDefinitionContext context)
        {
        }
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);

        PermissionGroupDefinition GetGroup(string name);
    }

    public class PermissionGroupDefinition
    {
        public List<PermissionDefinition> Permissions { get; } = new();

        public PermissionDefinition AddPermission(string name, LocalizableString displayName = null)
        {
            // The display name is dropped here; ABP keeps it on the permission definition.
            var permission = new PermissionDefinition(name);
            Permissions.Add(permission);
            return permission;
        }

        public List<PermissionDefinition> GetPermissionsWithChildren()
        {
            return Permissions.SelectMany(p => p.WithChildren()).ToList();
        }
    }

    public class PermissionDefinition : IHasSimpleStateCheckers<PermissionDefinition>
    {
        public string Name { get; }
        public List<PermissionDefinition> Children { get; } = new();
        public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

        public PermissionDefinition(string name)
        {
            Name = name;
        }

        public PermissionDefinition AddChild(string name, LocalizableString displayName = null)
        {
            var child = new PermissionDefinition(name);
            Children.Add(child);
            return child;
        }

        internal IEnumerable<PermissionDefinition> WithChildren()
        {
            return Children.SelectMany(c => c.WithChildren()).Prepend(this);
        }
    }

    public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, PermissionGroupDefinition> _groups = new();

        public PermissionDefinitionManager(IEnumerable<PermissionDefinitionProvider> providers)
        {
            var list = providers.ToList();
            list.ForEach(p => p.Define(this));
            list.ForEach(p => p.PostDefine(this));
        }

        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
        {
            // A second group with the same name replaces the first here, where ABP throws.
            return _groups[name] = new PermissionGroupDefinition();
        }

        public PermissionGroupDefinition GetGroup(string name)
        {
            return _groups[name];
        }

        public PermissionDefinition GetOrNull(string name)
        {
            return _groups.Values.SelectMany(g => g.GetPermissionsWithChildren()).FirstOrDefault(p => p.Name == name);
        }
    }

    public class PermissionChecker : ISingletonDependency
    {
        /// <summary>
        /// Every caller holds exactly these names in this stub, whereas ABP asks its permission
        /// value providers about the current user, role or client.
        /// </summary>
        public HashSet<string> GrantedNames { get; } = new();

        private readonly PermissionDefinitionManager _definitions;
        private readonly ISimpleStateCheckerManager<PermissionDefinition> _stateCheckers;

        public PermissionChecker(PermissionDefinitionManager definitions, ISimpleStateCheckerManager<PermissionDefinition> stateCheckers)
        {
            _definitions = definitions;
            _stateCheckers = stateCheckers;
        }

        public async Task<bool> IsGrantedAsync(string name)
        {
            var permission = _definitions.GetOrNull(name);
            return permission != null && await _stateCheckers.IsEnabledAsync(permission) && GrantedNames.Contains(name);
        }

        public async Task CheckAsync(string name)
        {
            if (!await IsGrantedAsync(name))
            {
                throw new AbpAuthorizationException("Not granted: " + name);
            }
        }
    }
}
