/*
 * Holds the constant names that identify this module and its remote services.
 */
namespace Zalvotia.Ics.AsphaltMixingStation
{
    public class AsphaltMixingStationRemoteServiceConsts
    {
        public const string RemoteServiceName = "AsphaltMixingStation";
        public const string ModuleName = "tsphaltMixingStation";
    }
}
