/*
 * Input for closing an alarm record. Its fields match the closing fields of
 * AsphaltMixingStationRecordDto, and CloseTime, being non-nullable, is default(DateTime) if never
 * set.
 */
using System;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class CloseAsphaltMixingStationRecordDto
    {
        public bool IsClosed { get; set; }
        public Guid? CloserId { get; set; }
        public string CloserName { get; set; }
        public DateTime CloseTime { get; set; }
        public string Reason { get; set; }
        public string TreatmentMethod { get; set; }
        public string Result { get; set; }
    }
}
