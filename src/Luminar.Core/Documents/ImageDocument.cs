/*
 * Pairs a history service with a cancellation token, both fixed at construction. Program passes
 * App as the history and the token of a source that nothing cancels.
 */
using System.Threading;
using Common.Core.Models.History;

namespace Luminar.Core.Documents
{
    public class ImageDocument
    {
        public ImageDocument(HistoryService historyService, CancellationToken cancellationToken)
        {
            HistoryService = historyService;
            CancellationToken = cancellationToken;
        }

        public HistoryService HistoryService { get; }

        public CancellationToken CancellationToken { get; }
    }
}
