// Stand-in for ABP's Volo.Abp.Ddd.Domain package: which entity types publish change events, and as
// which Eto.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class AbpDistributedEntityEventOptions
{
    public List<Type> AutoEventSelectors { get; } = [];
    public Dictionary<Type, Type> EtoMappings { get; } = [];
}
