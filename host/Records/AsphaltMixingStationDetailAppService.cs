/*
 * Read access to a record's material lines. The generic get and paged list sort by Index, while
 * GetAllListAsync returns every line of one record, unpaged and in Index order. All three sit
 * behind the record view permission instead of a separate detail permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Permissions;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records
{
    public class AsphaltMixingStationDetailAppService
        : AsphaltMixingStationReadOnlyAppService<AsphaltMixingStationDetail, AsphaltMixingStationDetailDto, PagedAndSortedResultRequestDto>,
            IAsphaltMixingStationDetailAppService, ITransientDependency
    {
        /// <summary>
        /// Reusing the record permission means anyone who may view records may also view their
        /// details.
        /// </summary>
        protected override string GetPolicyName => AsphaltMixingStationPermissions.AsphaltMixingStationRecord.Default;
        /// <summary>
        /// Used by the paged list when no sorting is given. GetAllListAsync orders by Index itself.
        /// </summary>
        protected override string DefaultSorting => "Index";

        public AsphaltMixingStationDetailAppService(AsphaltMixingStationDbContext db, PermissionChecker permissionChecker)
            : base(db, permissionChecker)
        {
        }

        protected override AsphaltMixingStationDetailDto MapToDto(AsphaltMixingStationDetail entity) => Mapper.Map(entity);

        public async Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId)
        {
            await CheckPolicyAsync(GetPolicyName);
            // No record lookup is made, so an unknown recordId returns an empty list instead of
            // 404.
            var details = await Db.Details.Where(d => d.RecordId == recordId).OrderBy(d => d.Index).ToListAsync();
            return details.Select(Mapper.Map).ToList();
        }
    }
}
