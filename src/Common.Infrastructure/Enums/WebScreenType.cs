/*
 * Names the web screens that a ShowWebScreen event can carry.
 */
namespace Common.Infrastructure.Enums
{
    public enum WebScreenType
    {
        Account,
        Help
    }
}
