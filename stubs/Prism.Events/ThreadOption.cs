// Stand-in for Prism's event aggregator, which no registry serves.
namespace Prism.Events
{
    public enum ThreadOption
    {
        UIThread
    }
}
