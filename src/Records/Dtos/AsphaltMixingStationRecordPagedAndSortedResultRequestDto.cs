/*
 * Record list request that adds an optional client filter, an OnlyAlarm flag defaulting to false,
 * and an optional time window to paging and sorting.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos
{
    [Serializable]
    public class AsphaltMixingStationRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
    {
        public Guid? ClientId { get; set; }
        public bool OnlyAlarm { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
