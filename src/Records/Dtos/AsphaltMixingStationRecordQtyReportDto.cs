/*
 * Pair of counts returned together; both are doubles, so the counts arrive as floating-point
 * values.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationRecordQtyReportDto
    {
        /// <summary>
        /// 开机以来总盘数
        /// </summary>
        public double All { get; set; }

        /// <summary>
        /// 今日总盘数
        /// </summary>
        public double Today { get; set; }
    }
}
