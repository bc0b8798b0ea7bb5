using System.Threading;
using Luminar.DAM.Core.Enums;

namespace Luminar.DAM.Core.Managers
{
    /// <summary>
    /// Keeps the gallery's preferred item height for the gallery to read.
    /// </summary>
    public class PreferredItemHeightManager
    {
        public PreferredItemHeightEnum PreferredItemHeight { get; private set; }

        /// <summary>
        /// A token that is already cancelled leaves the height as it was.
        /// </summary>
        public void Zoom(PreferredItemHeightEnum preferredHeight, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            PreferredItemHeight = preferredHeight;
        }
    }
}
