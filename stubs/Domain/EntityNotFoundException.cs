// Stand-in for ABP's Volo.Abp.Ddd.Domain package: thrown when no entity has the asked id.
namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"There is no {entityType.Name} with id {id}.");
