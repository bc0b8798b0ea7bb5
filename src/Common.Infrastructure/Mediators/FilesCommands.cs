/*
 * Holds the export-to-plugin command; Program's action for it publishes ExportFinished with
 * Success.
 */
namespace Common.Infrastructure.Mediators
{
    public class FilesCommands
    {
        public CommandMediator ExportToPlugin { get; } = new CommandMediator();
    }
}
