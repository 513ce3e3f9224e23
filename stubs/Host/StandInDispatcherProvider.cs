// Stand-in for the platform's dispatcher provider, used by the tests and the example: every thread gets the one stand-in dispatcher.
using Microsoft.Maui.Dispatching;

namespace StandIn
{
    /// <summary>Gives the single stand-in dispatcher to every thread.</summary>
    public class StandInDispatcherProvider : IDispatcherProvider
    {
        /// <summary>The dispatcher handed out.</summary>
        private readonly StandInDispatcher dispatcher;

        /// <summary>Creates a provider for the given dispatcher.</summary>
        public StandInDispatcherProvider(StandInDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        /// <summary>Returns the single dispatcher.</summary>
        public IDispatcher? GetForCurrentThread() => this.dispatcher;
    }
}
