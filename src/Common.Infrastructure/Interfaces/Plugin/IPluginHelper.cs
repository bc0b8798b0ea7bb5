/*
 * Answers two plugin questions; App answers false to both.
 */
namespace Common.Infrastructure.Interfaces.Plugin
{
    public interface IPluginHelper
    {
        bool IsPluginMode { get; }

        bool IsPhotoshopPlugin();
    }
}
