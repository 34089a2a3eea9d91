// Stand-in for Volo.Abp.Ddd.Application.Contracts, which no registry serves.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Modularity;

namespace Volo.Abp.Application
{
    /// <summary>
    /// Module of the application contracts layer.
    /// </summary>
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    /// <summary>
    /// Output of an entity with its audit fields.
    /// </summary>
    public class FullAuditedEntityDto<TKey>
    {
        public TKey Id { get; set; }
        public DateTime CreationTime { get; set; }
        public Guid? CreatorId { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public Guid? LastModifierId { get; set; }
    }

    /// <summary>
    /// Paging and sorting input of a list.
    /// </summary>
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        public string Sorting { get; set; }
    }

    /// <summary>
    /// One page of a list, with the count of the whole list.
    /// </summary>
    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }
        public IReadOnlyList<T> Items { get; set; }
    }
}

namespace Volo.Abp.Application.Services
{
    /// <summary>
    /// Get, list, create, update and delete of one kind of entity.
    /// </summary>
    public interface ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
        Task<TEntityDto> CreateAsync(TCreateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
        Task DeleteAsync(TKey id);
    }
}
