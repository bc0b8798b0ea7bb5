/*
 * Reports the trash flag, which GetIsCurrentNodeTrash reads live in the tests.
 */
namespace Luminar.DAM.Core.Interfaces
{
    public interface INodeNavigator
    {
        bool IsCurrentNodeTrash { get; }
    }
}
