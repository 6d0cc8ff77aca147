// Stand-in for ABP's Volo.Abp.Ddd.Application.Contracts package: the five calls of a CRUD app service.
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Services;

public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput>
{
    Task<TEntityDto> GetAsync(TKey id);
    Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
    Task<TEntityDto> CreateAsync(TCreateInput input);
    Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
    Task DeleteAsync(TKey id);
}
