using System;

namespace Common.Infrastructure.Mediators
{
    /// <summary>
    /// A command shared between the part that runs it and the part that owns its action and
    /// its can-execute answer. Without an answer the action always runs.
    /// </summary>
    public class CommandMediator
    {
        public Action ActionExecute { get; set; }

        public Func<bool> FunctionCanExecute { get; set; }

        public void Execute()
        {
            if (FunctionCanExecute == null || FunctionCanExecute())
            {
                ActionExecute?.Invoke();
            }
        }
    }
}
