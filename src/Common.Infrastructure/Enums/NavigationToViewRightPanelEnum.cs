/*
 * Names the two right-panel views that SetView and its event carry.
 */
namespace Common.Infrastructure.Enums
{
    public enum NavigationToViewRightPanelEnum
    {
        Library,
        Develop
    }
}
