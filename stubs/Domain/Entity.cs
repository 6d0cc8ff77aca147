// Stand-in for ABP's Volo.Abp.Ddd.Domain package: the base of the entities. Id has no setter, so
// object mapping never writes it; EF Core assigns it on insert.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public TKey Id { get; }
}
