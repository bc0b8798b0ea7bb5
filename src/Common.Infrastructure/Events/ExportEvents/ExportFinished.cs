/*
 * Prism event carrying an export's result; Program publishes it on export.
 */
using Prism.Events;
using Common.Infrastructure.Enums;

namespace Common.Infrastructure.Events.ExportEvents
{
    public class ExportFinished : PubSubEvent<ExportResultEnum>
    {
    }
}
