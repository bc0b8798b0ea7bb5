/*
 * Exposes one bool event, which App and Caller raise from ChangeCompare.
 */
using System;

namespace Common.Core.Interfaces
{
    public interface IRenderManager
    {
        event Action<bool> IsCompareVisibleChanged;
    }
}
