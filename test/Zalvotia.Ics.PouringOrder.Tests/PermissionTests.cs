using System.Linq;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Authorization.Permissions;
using Xunit;
using Zalvotia.Ics.PouringOrder.Permissions;

namespace Zalvotia.Ics.PouringOrder.Tests
{
    /// <summary>
    /// The permissions that the started program registers, with their display texts.
    /// </summary>
    public class PermissionTests
    {
        [Fact]
        public void Registers_the_permission_tree_with_display_texts()
        {
            using var factory = new WebApplicationFactory<Program>();
            var services = factory.Services;
            var localizer = services.GetRequiredService<IStringLocalizerFactory>();
            string Text(PermissionDefinition permission) => $"{permission.Name}={permission.DisplayName.Localize(localizer)}"
                + string.Concat(permission.Children.Select(child => "[" + Text(child) + "]"));

            var manager = services.GetRequiredService<PermissionDefinitionManager>();
            var group = Assert.Single(manager.Groups);
            Assert.Equal("PouringOrder", group.Name);
            Assert.Equal("Pouring orders", group.DisplayName.Localize(localizer).Value);
            Assert.Equal(new[]
            {
                "PouringOrder.PouringOrderRecord=Order records[PouringOrder.PouringOrderRecord.Create=Create]"
                    + "[PouringOrder.PouringOrderRecord.Update=Edit][PouringOrder.PouringOrderRecord.Delete=Delete]",
                "PouringOrder.PouringOrderRecordQuality=Quality checks[PouringOrder.PouringOrderRecordQuality.Check=Check]",
                "PouringOrder.PouringOrderRecordSecurity=Safety checks[PouringOrder.PouringOrderRecordSecurity.Check=Check]"
            }, group.Permissions.Select(Text));
            Assert.Equal(
                manager.GetPermissions().Select(permission => permission.Name).Append(group.Name).OrderBy(name => name),
                PouringOrderPermissions.GetAll().OrderBy(name => name));
        }
    }
}
