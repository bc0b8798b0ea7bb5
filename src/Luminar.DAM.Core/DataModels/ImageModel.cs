/*
 * Describes an image by its path and video flag. The path counts as accessible only if File.Exists
 * finds it, which is false for a null path.
 */
using System.IO;

namespace Luminar.DAM.Core.DataModels
{
    public class ImageModel
    {
        public string FilePath { get; set; }

        public bool IsVideo { get; set; }

        public bool GetIsPathAccessible()
        {
            return File.Exists(FilePath);
        }
    }
}
