/*
 * Holds the three panel toggle commands. Program's actions for them flip a captured flag and
 * publish the matching visibility event.
 */
namespace Common.Infrastructure.Mediators
{
    public class PanelsVisibilityCommands
    {
        public CommandMediator RightPanelVisibilityChange { get; } = new CommandMediator();

        public CommandMediator FilmStripVisibilityChange { get; } = new CommandMediator();

        public CommandMediator ImageAttributesPanelVisibilityChange { get; } = new CommandMediator();
    }
}
