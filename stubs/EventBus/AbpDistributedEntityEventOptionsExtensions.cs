// Stand-in for ABP's Volo.Abp.Ddd.Domain package: the Add calls of AbpDistributedEntityEventOptions.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public static class AbpDistributedEntityEventOptionsExtensions
{
    public static void Add<TEntity>(this List<Type> selectors)
    {
        selectors.Add(typeof(TEntity));
    }

    public static void Add<TEntity, TEntityEto>(this Dictionary<Type, Type> etoMappings)
    {
        etoMappings[typeof(TEntity)] = typeof(TEntityEto);
    }
}
