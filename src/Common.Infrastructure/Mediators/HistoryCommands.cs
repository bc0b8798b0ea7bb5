/*
 * Holds the shared undo and redo commands that Program executes.
 */
namespace Common.Infrastructure.Mediators
{
    public class HistoryCommands
    {
        public CommandMediator Undo { get; } = new CommandMediator();

        public CommandMediator Redo { get; } = new CommandMediator();
    }
}
