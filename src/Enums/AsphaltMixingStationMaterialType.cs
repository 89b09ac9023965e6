namespace Zalvotia.Ics.AsphaltMixingStation.Enums
{
    /// <summary>
    /// 材料类型
    /// </summary>
    public enum AsphaltMixingStationMaterialType
    {
        Other = 0,
        Asphalt = 1,
        /// <summary>骨料 (GuLiao)</summary>
        Aggregate = 2,
        /// <summary>矿粉 (KuangFen)</summary>
        MineralPowder = 3
    }
}
