/*
 * Reports the current module; App's answer is always LibraryView.
 */
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Interfaces.Managers
{
    public interface INavigationManager
    {
        NavigationToViewEnum GetCurrentModule();
    }
}
