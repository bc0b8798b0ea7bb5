// Stand-in for Prism's event aggregator, which no registry serves.
namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : new();
    }
}
