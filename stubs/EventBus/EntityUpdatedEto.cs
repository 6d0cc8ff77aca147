// Stand-in for ABP's Volo.Abp.Ddd.Domain package: the distributed event of an entity updated.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class EntityUpdatedEto<TEntityEto>(TEntityEto entity)
{
    public TEntityEto Entity { get; set; } = entity;
}
