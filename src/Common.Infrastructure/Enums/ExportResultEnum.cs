/*
 * Names the three export outcomes; Program's export command publishes Success.
 */
namespace Common.Infrastructure.Enums
{
    public enum ExportResultEnum
    {
        Success,
        Failed,
        Canceled
    }
}
