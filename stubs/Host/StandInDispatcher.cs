// Stand-in for the platform's UI-thread dispatcher, used by the tests and the example: it runs work at once and keeps its timers for the host to tick.
using System;
using System.Collections.Generic;
using Microsoft.Maui.Dispatching;

namespace StandIn
{
    /// <summary>A dispatcher that runs work at once and hands out timers ticked by the host.</summary>
    public class StandInDispatcher : IDispatcher
    {
        /// <summary>Every timer created so far.</summary>
        private readonly List<StandInTimer> timers = new List<StandInTimer>();

        /// <summary>Gets false: work never needs to be sent to another thread.</summary>
        public bool IsDispatchRequired => false;

        /// <summary>Gets a copy of every timer created so far.</summary>
        public IReadOnlyList<StandInTimer> Timers
        {
            get
            {
                lock (this.timers)
                {
                    return this.timers.ToArray();
                }
            }
        }

        /// <summary>Runs the action at once.</summary>
        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        /// <summary>Runs the action at once, ignoring the delay.</summary>
        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            action();
            return true;
        }

        /// <summary>Creates a timer and keeps it.</summary>
        public IDispatcherTimer CreateTimer()
        {
            var timer = new StandInTimer();
            lock (this.timers)
            {
                this.timers.Add(timer);
            }

            return timer;
        }
    }
}
