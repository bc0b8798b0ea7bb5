/*
 * Holds the full screen command; Program and the tests set its action.
 */
namespace Common.Infrastructure.Mediators
{
    public class ContentCommands
    {
        public CommandMediator FullScreen { get; } = new CommandMediator();
    }
}
