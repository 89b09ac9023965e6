namespace Zalvotia.Ics.AsphaltMixingStation.Enums
{
    /// <summary>
    /// 警报等级: the C, Z and G suffixes of ViewCJ, ViewZJ and ViewGJ.
    /// </summary>
    public enum AsphaltMixingStationAlarmLevel
    {
        None = 0,
        /// <summary>初级</summary>
        Primary = 1,
        /// <summary>中级</summary>
        Middle = 2,
        /// <summary>高级</summary>
        High = 3
    }
}
