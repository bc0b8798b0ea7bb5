/*
 * Wraps the selected image; Program leaves the model null when no image is selected.
 */
using Luminar.DAM.Core.DataModels;

namespace Luminar.DAM.Core.EventArgs
{
    public class SelectedImageChangedParameters
    {
        public ImageModel SelectedModel { get; set; }
    }
}
