// Stand-in for the package Volo.Abp.Authorization, which no registry serves: permission
// definitions, the manager that holds them, and one ASP.NET Core policy for each permission.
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
    /// Base of the classes that define permissions. Conventional registration exposes each one as
    /// this type too, so that the manager finds every provider of a loaded module.
    /// </summary>
    [ExposeServices(typeof(PermissionDefinitionProvider), IncludeSelf = true)]
    public abstract class PermissionDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    /// <summary>
    /// What a provider adds its permission groups to.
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
        public List<PermissionDefinition> Permissions { get; } = new List<PermissionDefinition>();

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
        public List<PermissionDefinition> Children { get; } = new List<PermissionDefinition>();

        public PermissionDefinition AddChild(string name, LocalizableString displayName)
        {
            Children.Add(new PermissionDefinition { Name = name, DisplayName = displayName, Parent = this });
            return Children.Last();
        }
    }

    /// <summary>
    /// Runs every provider's Define once and holds the groups that they add.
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

        public List<PermissionGroupDefinition> Groups { get; } = new List<PermissionGroupDefinition>();

        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            Groups.Add(new PermissionGroupDefinition { Name = name, DisplayName = displayName });
            return Groups.Last();
        }

        public IEnumerable<PermissionDefinition> GetPermissions()
        {
            return Groups.SelectMany(group => group.Permissions).SelectMany(WithChildren);
        }

        private static IEnumerable<PermissionDefinition> WithChildren(PermissionDefinition permission)
        {
            return permission.Children.SelectMany(WithChildren).Prepend(permission);
        }
    }
}

namespace Volo.Abp.Authorization
{
    /// <summary>
    /// Makes each defined permission a policy of the same name, which holds where the signed-in
    /// user has a permission claim for it and for every permission above it.
    /// </summary>
    public class AbpAuthorizationModule : AbpModule
    {
        public const string PermissionClaimType = "Permission";

        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddAuthorization();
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
