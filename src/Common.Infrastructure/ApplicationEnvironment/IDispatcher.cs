/*
 * Takes a callback to run; App runs it at once, Caller stores it.
 */
using System;
using System.Threading.Tasks;

namespace Common.Infrastructure.ApplicationEnvironment
{
    public interface IDispatcher
    {
        Task InvokeAsync(Action callback);
    }
}
