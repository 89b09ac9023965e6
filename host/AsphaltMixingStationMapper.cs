/*
 * Mapperly generates the bodies of these partial methods at build time. There are three kinds:
 * entity to DTO for responses, input to a new entity for creation, and input onto an existing
 * entity for updates and record closing. With the Source strategy, an input member that has no
 * counterpart on the target is reported, while target members the input lacks are left alone.
 */
using Riok.Mapperly.Abstractions;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation
{
    /// <summary>
    /// Maps the entities to their DTOs and the input DTOs onto the entities, member by name.
    /// </summary>
    [Mapper(RequiredMappingStrategy = RequiredMappingStrategy.Source)]
    public partial class AsphaltMixingStationMapper
    {
        public partial AsphaltMixingStationAlarmSettingDto Map(AsphaltMixingStationAlarmSetting entity);
        public partial AsphaltMixingStationAlarmSetting Map(CreateUpdateAsphaltMixingStationAlarmSettingDto input);
        /// <summary>
        /// Writes onto the caller's entity instead of returning a new one, which is why the update
        /// path keeps EF change tracking intact.
        /// </summary>
        public partial void Map(CreateUpdateAsphaltMixingStationAlarmSettingDto input, AsphaltMixingStationAlarmSetting entity);

        public partial AsphaltMixingStationClientDto Map(AsphaltMixingStationClient entity);
        public partial AsphaltMixingStationClient Map(CreateUpdateAsphaltMixingStationClientDto input);
        public partial void Map(CreateUpdateAsphaltMixingStationClientDto input, AsphaltMixingStationClient entity);

        public partial AsphaltMixingStationRecordDto Map(AsphaltMixingStationRecord entity);
        /// <summary>
        /// Only the members carried by the close input are overwritten. The record's production and
        /// alarm fields keep their stored values.
        /// </summary>
        public partial void Map(CloseAsphaltMixingStationRecordDto input, AsphaltMixingStationRecord entity);

        public partial AsphaltMixingStationDetailDto Map(AsphaltMixingStationDetail entity);
    }
}
