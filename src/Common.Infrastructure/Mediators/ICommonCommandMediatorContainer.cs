/*
 * Serves as the key that GetMediator looks up. Its four properties expose the shared command
 * groups.
 */
namespace Common.Infrastructure.Mediators
{
    public interface ICommonCommandMediatorContainer
    {
        PanelsVisibilityCommands PanelsVisibilityCommands { get; }

        ContentCommands ContentCommands { get; }

        HistoryCommands HistoryCommands { get; }

        FilesCommands FilesCommands { get; }
    }
}
