// Stand-in for ABP's Volo.Abp.EventBus package: a handler of one event type.
namespace Volo.Abp.EventBus.Distributed;

public interface IDistributedEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}
