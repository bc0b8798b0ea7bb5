/*
 * Lists the modules navigation can target. LibraryView is first, so it is the enum's default, and
 * App treats only EditView differently.
 */
namespace Common.Infrastructure.Enums
{
    public enum NavigationToViewEnum
    {
        LibraryView,
        EditView,
        CreativeView,
        CreationsView,
        AssetsView,
        BorderDesignsView,
        BorderDetailsView,
        AccountView,
        SettingsView,
        VideoExportView,
        HelpView,
        TutorialsView,
        SupportView
    }
}
