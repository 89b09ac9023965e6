// Stand-in for the ABP package Volo.Abp.Ddd.Application.Contracts (not served): the DTO bases, the
// application service interfaces and the module that the contracts use.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Modularity;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    [Serializable]
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    [Serializable]
    public class FullAuditedEntityDto<TKey> : EntityDto<TKey>
    {
        public DateTime CreationTime { get; set; }
        public DateTime? LastModificationTime { get; set; }
    }

    [Serializable]
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    [Serializable]
    public class ListResultDto<T>
    {
        public IReadOnlyList<T> Items { get; set; }

        /// <summary>
        /// Only this constructor exists here and Items may stay null, unlike ABP, which also has a
        /// parameterless constructor and returns an empty list from an unset Items.
        /// </summary>
        public ListResultDto(IReadOnlyList<T> items)
        {
            Items = items;
        }
    }

    [Serializable]
    public class PagedResultDto<T> : ListResultDto<T>
    {
        public long TotalCount { get; set; }

        public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
        {
            TotalCount = totalCount;
        }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService
    {
    }

    public interface IReadOnlyAppService<TEntityDto, in TKey, in TGetListInput> : IApplicationService
    {
        Task<TEntityDto> GetAsync(TKey id);

        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
    }

    public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput>
        : IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
    {
        Task<TEntityDto> CreateAsync(TCreateInput input);

        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);

        Task DeleteAsync(TKey id);
    }
}
