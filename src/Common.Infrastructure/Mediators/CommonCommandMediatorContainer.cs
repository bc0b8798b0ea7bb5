/*
 * Groups the four command sets, each created once per container. CommandMediatorContainer holds a
 * single instance, so every caller shares the same CommandMediator objects.
 */
namespace Common.Infrastructure.Mediators
{
    public class CommonCommandMediatorContainer : ICommonCommandMediatorContainer
    {
        public PanelsVisibilityCommands PanelsVisibilityCommands { get; } = new PanelsVisibilityCommands();

        public ContentCommands ContentCommands { get; } = new ContentCommands();

        public HistoryCommands HistoryCommands { get; } = new HistoryCommands();

        public FilesCommands FilesCommands { get; } = new FilesCommands();
    }
}
