/*
 * Permission name constants, built by joining GroupName and a nested-class segment with dots. For
 * example, AsphaltMixingStationClient.Update is
 * "AsphaltMixingStation.AsphaltMixingStationClient.Update". Permission definitions and
 * authorization checks must use these exact strings.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.AsphaltMixingStation.Permissions
{
    public class AsphaltMixingStationPermissions
    {
        public const string GroupName = "AsphaltMixingStation";

        /// <summary>
        /// Reflects over public constants including nested classes. The result contains GroupName
        /// and each Default, but not AsphaltMixingStationReport's private Default.
        /// </summary>
        public static string[] GetAll()
        {
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(AsphaltMixingStationPermissions));
        }

        public class Home
        {
            public const string Default = GroupName + ".Home";
        }

        /// <summary>
        /// 记录管理
        /// </summary>
        public class AsphaltMixingStationRecord
        {
            public const string Default = GroupName + ".AsphaltMixingStationRecord";
        }

        /// <summary>
        /// 报警管理
        /// </summary>
        public class AsphaltMixingStationAlarmRecord
        {
            public const string Default = GroupName + ".AsphaltMixingStationAlarmRecord";


            /// <summary>
            /// Built from GroupName rather than Default, so these names lack the
            /// AsphaltMixingStationAlarmRecord segment.
            /// </summary>
            public const string ViewGJ = GroupName + ".ViewGJ";

            public const string ViewZJ = GroupName + ".ViewZJ";

            public const string ViewCJ = GroupName + ".ViewCJ";
        }

        public class AsphaltMixingStationReport
        {
            /// <summary>
            /// Private, so it only serves as a prefix: DetailReport becomes
            /// "AsphaltMixingStation.AsphaltMixingStationReport.DetailReport".
            /// </summary>
            private const string Default = GroupName + ".AsphaltMixingStationReport";
            public const string DetailReport = Default + ".DetailReport";
        }

        public class AsphaltMixingStationClient
        {
            public const string Default = GroupName + ".AsphaltMixingStationClient";

            public const string Update = Default + ".Update";
            public const string Create = Default + ".Create";
            public const string Delete = Default + ".Delete";

            public const string Recipe = Default + ".Recipe";
        }

        public class AsphaltMixingStationAlarmSetting
        {
            public const string Default = GroupName + ".AsphaltMixingStationAlarmSetting";

            public const string Update = Default + ".Update";
            public const string Create = Default + ".Create";
            public const string Delete = Default + ".Delete";
        }
    }
}
