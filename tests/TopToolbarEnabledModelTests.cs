using Common.Infrastructure.Mediators;
using Prism.Events;
using Xunit;

namespace Luminar.TopBar.Models.Tests
{
    public class TopToolbarEnabledModelTests
    {
        private readonly EventAggregator _events = new EventAggregator();
        private readonly Caller _caller = new Caller();

        private static ICommonCommandMediatorContainer Mediator =>
            CommandMediatorContainer.Instance.GetMediator<ICommonCommandMediatorContainer>();

        private TopToolbarEnabledModel Create()
        {
            return new TopToolbarEnabledModel(_caller, _caller, _caller, _events, _caller, _caller);
        }

        [Fact]
        public void FullScreenCommandRunsOnlyWhenTheModelAllowsIt()
        {
            _caller.Rule = state => state.IsFullScreenEnabled = true;
            var model = Create();
            var runs = 0;
            Mediator.ContentCommands.FullScreen.ActionExecute = () => runs++;

            Mediator.ContentCommands.FullScreen.Execute();
            model.SetEnabledForOnboarding(true);
            Mediator.ContentCommands.FullScreen.Execute();

            Assert.Equal(1, runs);
        }
    }
}
