// Stand-in for ABP's Volo.Abp.EventBus package: publishes an event to the other services.
namespace Volo.Abp.EventBus.Distributed;

public interface IDistributedEventBus
{
    Task PublishAsync(Type eventType, object eventData);
}
