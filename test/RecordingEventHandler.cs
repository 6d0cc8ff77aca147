using Volo.Abp.EventBus.Distributed;

namespace Zalvotia.Ics.OrganizationUnit;

/// <summary>
/// Records every distributed event that the application publishes, whatever its type.
/// </summary>
public class RecordingEventHandler<TEvent>(List<object> events) : IDistributedEventHandler<TEvent>
{
    public Task HandleEventAsync(TEvent eventData)
    {
        events.Add(eventData);
        return Task.CompletedTask;
    }
}
