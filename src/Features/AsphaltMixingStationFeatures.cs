/*
 * Feature names for this module, all prefixed with GroupName, so EnableModule is
 * "Ics.AsphaltMixingStation.EnableModule".
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.AsphaltMixingStation.Features
{
    public class AsphaltMixingStationFeatures
    {
        public const string GroupName = "Ics.AsphaltMixingStation";

        public const string EnableModule = GroupName + ".EnableModule";

        /// <summary>
        /// The reflected list also contains GroupName itself, because it is a public constant.
        /// </summary>
        public static string[] GetAll()
        {
            return ReflectionHelper.GetPublicConstantsRecursively(typeof(AsphaltMixingStationFeatures));
        }
    }
}
