/*
 * Declares read-only record access, paged via a record-specific request DTO, plus report queries,
 * closing a record and alarm queries.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public interface IAsphaltMixingStationRecordAppService : IReadOnlyAppService<AsphaltMixingStationRecordDto, Guid, AsphaltMixingStationRecordPagedAndSortedResultRequestDto>
    {
        Task<AsphaltMixingStationRecordQtyReportDto> GetQtyReportAsync();

        /// <summary>
        /// Unlike the other report methods, this one takes a caller-supplied time range.
        /// </summary>
        Task<AsphaltMixingStationRecordPriceReportDto> GetPriceReportAsync(DateTime startTime, DateTime endTime);

        Task<List<AsphaltMixingStationRecordDayReportDto>> GetDayReportListAsync();

        Task<AsphaltMixingStationRecordDto> CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input);

        /// <summary>
        /// Shares GetListAsync's request DTO, so alarms page and sort the same way.
        /// </summary>
        Task<PagedResultDto<AsphaltMixingStationRecordDto>> GetAlarmListAsync(AsphaltMixingStationRecordPagedAndSortedResultRequestDto input);

        /// <summary>
        /// Keyed by client Guid, not record Guid.
        /// </summary>
        Task<string> RefreshAlarmStateAsync(Guid clientId);
    }
}
