// Stand-in for Volo.Abp.Authorization, which no registry serves.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.Authorization.Permissions
{
    /// <summary>
    /// Base of the permission definers, each registered as this type too.
    /// </summary>
    [ExposeServices(typeof(PermissionDefinitionProvider))]
    public abstract class PermissionDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    /// <summary>
    /// What providers add groups to.
    /// </summary>
    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString displayName);
    }

    /// <summary>
    /// A named group of top-level permissions.
    /// </summary>
    public class PermissionGroupDefinition
    {
        public string Name { get; init; }
        public LocalizableString DisplayName { get; init; }
        public List<PermissionDefinition> Permissions { get; } = new();

        public PermissionDefinition AddPermission(string name, LocalizableString displayName)
        {
            Permissions.Add(new PermissionDefinition { Name = name, DisplayName = displayName });
            return Permissions.Last();
        }
    }

    /// <summary>
    /// A permission; a child is granted only together with its parent.
    /// </summary>
    public class PermissionDefinition
    {
        public string Name { get; init; }
        public LocalizableString DisplayName { get; init; }
        public PermissionDefinition Parent { get; init; }
        public List<PermissionDefinition> Children { get; } = new();

        public PermissionDefinition AddChild(string name, LocalizableString displayName)
        {
            Children.Add(new PermissionDefinition { Name = name, DisplayName = displayName, Parent = this });
            return Children.Last();
        }
    }

    /// <summary>
    /// Runs every provider's Define once and holds the groups.
    /// </summary>
    public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
    {
        public PermissionDefinitionManager(IEnumerable<PermissionDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public List<PermissionGroupDefinition> Groups { get; } = new();

        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            Groups.Add(new PermissionGroupDefinition { Name = name, DisplayName = displayName });
            return Groups.Last();
        }

        public IEnumerable<PermissionDefinition> GetPermissions() =>
            Groups.SelectMany(group => group.Permissions).SelectMany(permission => permission.Children.Prepend(permission));
    }
}

namespace Volo.Abp.Authorization
{
    /// <summary>
    /// Makes each permission a policy that needs its claim and those of the permissions above it.
    /// </summary>
    public class AbpAuthorizationModule : AbpModule
    {
        public const string PermissionClaimType = "Permission";

        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddOptions<AuthorizationOptions>().Configure<PermissionDefinitionManager>((options, manager) =>
            {
                foreach (var permission in manager.GetPermissions())
                {
                    options.AddPolicy(permission.Name, policy =>
                    {
                        for (var granted = permission; granted != null; granted = granted.Parent)
                        {
                            policy.RequireClaim(PermissionClaimType, granted.Name);
                        }
                    });
                }
            });
        }
    }
}
