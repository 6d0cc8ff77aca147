// Stand-in for ABP's Volo.Abp.Ddd.Domain package: the distributed event of an entity deleted.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class EntityDeletedEto<TEntityEto>(TEntityEto entity)
{
    public TEntityEto Entity { get; set; } = entity;
}
