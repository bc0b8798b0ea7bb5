/*
 * Declares undo and redo that take no document and no arguments.
 */
namespace Common.Core.Interfaces
{
    public interface INewHistoryService
    {
        void Undo();

        void Redo();
    }
}
