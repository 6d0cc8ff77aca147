// Stand-in for ABP's Volo.Abp.EventBus package and the message broker behind it: an in-process bus
// that logs each event and hands it to the IDistributedEventHandler<T> services registered in DI.
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.EventBus.Distributed;

public class LocalDistributedEventBus(IServiceProvider serviceProvider, ILogger<LocalDistributedEventBus> logger) : IDistributedEventBus, ISingletonDependency
{
    public async Task PublishAsync(Type eventType, object eventData)
    {
        logger.LogInformation("Distributed event {EventType}: {EventData}", eventType, JsonSerializer.Serialize(eventData));
        var handlerType = typeof(IDistributedEventHandler<>).MakeGenericType(eventType);
        foreach (var handler in serviceProvider.GetServices(handlerType))
        {
            await (Task)handlerType.GetMethod("HandleEventAsync").Invoke(handler, [eventData]);
        }
    }
}
