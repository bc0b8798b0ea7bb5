/*
 * Keeps the gallery item height, which is Small until Zoom sets another. If the token is already
 * cancelled when Zoom is called, the height stays unchanged.
 */
using System.Threading;
using Luminar.DAM.Core.Enums;

namespace Luminar.DAM.Core.Managers
{
    public class PreferredItemHeightManager
    {
        public PreferredItemHeightEnum PreferredItemHeight { get; private set; }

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
