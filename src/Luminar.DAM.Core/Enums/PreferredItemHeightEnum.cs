/*
 * Three gallery item heights; Small is first, so it is the default.
 */
namespace Luminar.DAM.Core.Enums
{
    public enum PreferredItemHeightEnum
    {
        Small,
        Medium,
        Large
    }
}
