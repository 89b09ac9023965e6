namespace Zalvotia.Ics.AsphaltMixingStation.Localization
{
    /// <summary>
    /// The resource that the module's display names are looked up in.
    /// </summary>
    public class AsphaltMixingStationResource
    {
    }
}
