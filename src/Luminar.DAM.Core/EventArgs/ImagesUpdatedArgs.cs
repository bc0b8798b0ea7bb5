/*
 * Starts ChildImages as an empty list, so collection initializers can add to it directly.
 */
using System.Collections.Generic;
using Luminar.DAM.Core.DataModels;

namespace Luminar.DAM.Core.EventArgs
{
    public class ImagesUpdatedArgs
    {
        public List<ImageModel> ChildImages { get; set; } = new List<ImageModel>();
    }
}
