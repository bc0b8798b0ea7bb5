/*
 * Empty marker type carried by PopupEnableChangedEvent; Caller implements it.
 */
namespace Common.UI.Interfaces
{
    public interface IEffectPopupControl
    {
    }
}
