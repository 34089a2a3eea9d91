/*
 * Holds the permission names as string constants, each built by appending to its parent's name, so
 * Create reads "PouringOrder.PouringOrderRecord.Create". GetAll collects these by reflection.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.PouringOrder.Permissions
{
    public class PouringOrderPermissions
    {
        public const string GroupName = "PouringOrder";

        public static string[] GetAll()
        {
            // Collects the public constants of this class and its nested classes, so the group
            // name "PouringOrder" comes back alongside the permission names.
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(PouringOrderPermissions));
        }

        public class PouringOrderRecord
        {
            public const string Default = GroupName + ".PouringOrderRecord";
            public const string Update = Default + ".Update";
            public const string Create = Default + ".Create";
            public const string Delete = Default + ".Delete";
        }

        public class PouringOrderRecordQuality
        {
            public const string Default = GroupName + ".PouringOrderRecordQuality";
            public const string Check = Default + ".Check"; // 浇注令质检
        }

        public class PouringOrderRecordSecurity
        {
            public const string Default = GroupName + ".PouringOrderRecordSecurity";
            public const string Check = Default + ".Check"; // 浇注令安质检查
        }
    }
}
