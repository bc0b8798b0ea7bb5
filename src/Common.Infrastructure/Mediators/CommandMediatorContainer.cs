using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Mediators
{
    /// <summary>
    /// Hands out the one mediator registered for a type, so every part of the app that asks for
    /// it shares the same commands.
    /// </summary>
    public class CommandMediatorContainer
    {
        private readonly Dictionary<Type, object> _mediators = new Dictionary<Type, object>
        {
            { typeof(ICommonCommandMediatorContainer), new CommonCommandMediatorContainer() }
        };

        private CommandMediatorContainer()
        {
        }

        public static CommandMediatorContainer Instance { get; } = new CommandMediatorContainer();

        public T GetMediator<T>()
        {
            return (T)_mediators[typeof(T)];
        }
    }
}
