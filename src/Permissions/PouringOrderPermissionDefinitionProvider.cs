/*
 * Registers the module's permission tree with ABP: one group holding three parent permissions, the
 * record permission with create, update and delete children, and separate quality and security
 * permissions, each with a single check child. Names come from the constants in
 * PouringOrderPermissions. Display text comes from keys in PouringOrderResource through L.
 */
using Zalvotia.Ics.PouringOrder.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.PouringOrder.Permissions
{
    public class PouringOrderPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void Define(IPermissionDefinitionContext context)
        {
            var myGroup = context.AddGroup(PouringOrderPermissions.GroupName, L("Permission:PouringOrder"));

            // Each AddChild call below nests its permission under the record parent, so the
            // children appear grouped beneath it.
            var pouringOrderRecordPermission = myGroup.AddPermission(PouringOrderPermissions.PouringOrderRecord.Default, L("Permission:PouringOrderRecord"));
            pouringOrderRecordPermission.AddChild(PouringOrderPermissions.PouringOrderRecord.Create, L("Permission:Create"));
            pouringOrderRecordPermission.AddChild(PouringOrderPermissions.PouringOrderRecord.Update, L("Permission:Update"));
            pouringOrderRecordPermission.AddChild(PouringOrderPermissions.PouringOrderRecord.Delete, L("Permission:Delete"));

            // 质检与安质权限
            var pouringOrderRecordQualityPermission = myGroup.AddPermission(PouringOrderPermissions.PouringOrderRecordQuality.Default, L("Permission:PouringOrderRecordQuality"));
            // Both check children share the "Permission:Check" display key, but their names differ
            // because each Check constant is built from its own parent's Default.
            pouringOrderRecordQualityPermission.AddChild(PouringOrderPermissions.PouringOrderRecordQuality.Check, L("Permission:Check"));
            var pouringOrderRecordSecurityPermission = myGroup.AddPermission(PouringOrderPermissions.PouringOrderRecordSecurity.Default, L("Permission:PouringOrderRecordSecurity"));
            pouringOrderRecordSecurityPermission.AddChild(PouringOrderPermissions.PouringOrderRecordSecurity.Check, L("Permission:Check"));
        }

        /// <summary>
        /// Wraps a key so its text is looked up in PouringOrderResource when it is displayed, not
        /// when it is defined here.
        /// </summary>
        private static LocalizableString L(string name)
        {
            return LocalizableString.Create<PouringOrderResource>(name);
        }
    }
}
