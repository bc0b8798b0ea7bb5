// Stand-in for Prism's event aggregator, which no registry serves. Publish calls every subscriber,
// in the order they subscribed, on the publishing thread (there is no UI thread here), and
// subscribers are held strongly.
namespace Prism.Events
{
    public enum ThreadOption
    {
        UIThread
    }
}
