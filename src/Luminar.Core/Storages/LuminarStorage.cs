using Luminar.Core.Documents;

namespace Luminar.Core.Storages
{
    /// <summary>
    /// Holds the open image document, or null when none is open.
    /// </summary>
    public class LuminarStorage
    {
        public ImageDocument CurrentImageDocument { get; set; }
    }
}
