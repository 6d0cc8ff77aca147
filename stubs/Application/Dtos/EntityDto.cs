// Stand-in for ABP's Volo.Abp.Ddd.Application.Contracts package: the base of the DTOs that carry an Id.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}
