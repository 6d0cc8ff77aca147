// Stand-in for ABP's Volo.Abp.Ddd.Application package: get, paged list, create, update and delete
// through a repository, the writes behind their policy names.
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
    : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected IRepository<TEntity, TKey> Repository { get; } = repository;
    protected virtual string CreatePolicyName { get; set; }
    protected virtual string UpdatePolicyName { get; set; }
    protected virtual string DeletePolicyName { get; set; }

    /// <summary>
    /// This stub checks no policy on reads; ABP's CrudAppService checks GetPolicyName and
    /// GetListPolicyName before GetAsync and GetListAsync.
    /// </summary>
    public virtual async Task<TEntityDto> GetAsync(TKey id)
    {
        return await MapToGetOutputDtoAsync(await GetEntityByIdAsync(id));
    }

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await query.LongCountAsync();
        query = string.IsNullOrWhiteSpace(input.Sorting) ? ApplyDefaultSorting(query) : query.OrderBy(input.Sorting);
        var entities = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<TEntityDto>(totalCount, await MapToGetListOutputDtosAsync(entities));
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        // This stub sets no new Guid on the mapped entity; ABP's CreateAsync assigns one from its
        // Guid generator before inserting.
        var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = await GetEntityByIdAsync(id);
        ObjectMapper.Map(input, entity);
        return await MapToGetOutputDtoAsync(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        await Repository.DeleteAsync(id);
    }

    protected virtual Task<TEntity> GetEntityByIdAsync(TKey id)
    {
        return Repository.GetAsync(id);
    }

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return await Repository.GetQueryableAsync();
    }

    protected virtual IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query)
    {
        return query.OrderBy(e => e.Id);
    }

    protected virtual Task<TEntityDto> MapToGetOutputDtoAsync(TEntity entity)
    {
        return Task.FromResult(MapToGetOutputDto(entity));
    }

    protected virtual TEntityDto MapToGetOutputDto(TEntity entity)
    {
        return ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }

    protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities)
    {
        return Task.FromResult(entities.Select(MapToGetOutputDto).ToList());
    }
}
