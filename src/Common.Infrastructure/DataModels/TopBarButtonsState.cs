/*
 * Holds the toolbar's flags as settable booleans, all false until set. SetState implementations
 * fill them for a view, as App.SetState and the tests' TurnOn rule do. App writes only some of the
 * flags and leaves the rest as they were.
 */
namespace Common.Infrastructure.DataModels
{
    public class TopBarButtonsState
    {
        public bool IsRightPanelVisible { get; set; }

        public bool IsEnabledShare { get; set; }

        public bool IsSearchButtonVisible { get; set; }

        public bool IsFullScreenEnabled { get; set; }

        public bool IsOnboardingMode { get; set; }

        public bool IsCropButtonVisible { get; set; }

        public bool IsEnabledCrop { get; set; }

        public bool IsCatalogNavigationEnabled { get; set; }

        public bool IsRightPanelModuleChangeEnabled { get; set; }

        public bool IsLibraryPanelChangeEnabled { get; set; }

        public bool IsPanelsViewButtonVisible { get; set; }

        public bool IsLeftPanelVisible { get; set; }

        public bool IsImageAttributesPanelVisible { get; set; }
    }
}
