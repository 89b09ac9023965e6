namespace Zalvotia.Ics.AsphaltMixingStation.Enums
{
    /// <summary>
    /// Which bound of the alarm setting a record broke.
    /// </summary>
    public enum AsphaltMixingStationAlarmType
    {
        None = 0,
        AsphaltContent = 1,
        RollerTemperature = 2
    }
}
