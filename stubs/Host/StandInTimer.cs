// Stand-in for a platform timer, used by the tests and the example: it ticks only when the host tells it to.
using System;
using Microsoft.Maui.Dispatching;

namespace StandIn
{
    /// <summary>A dispatcher timer that ticks only when <see cref="Tick"/> is called.</summary>
    public class StandInTimer : IDispatcherTimer
    {
        /// <summary>The handlers of the timer's Tick event.</summary>
        private EventHandler? tick;

        /// <summary>Raised when the timer ticks.</summary>
        event EventHandler IDispatcherTimer.Tick
        {
            add => this.tick += value;
            remove => this.tick -= value;
        }

        /// <summary>Gets or sets the interval; kept only for the caller to read.</summary>
        public TimeSpan Interval { get; set; }

        /// <summary>Gets or sets whether the timer keeps running after a tick.</summary>
        public bool IsRepeating { get; set; } = true;

        /// <summary>Gets whether the timer is running.</summary>
        public bool IsRunning { get; private set; }

        /// <summary>Starts the timer.</summary>
        public void Start() => this.IsRunning = true;

        /// <summary>Stops the timer.</summary>
        public void Stop() => this.IsRunning = false;

        /// <summary>Raises the Tick event, stopping the timer first when it does not repeat.</summary>
        public void Tick()
        {
            if (!this.IsRepeating)
            {
                this.Stop();
            }

            this.tick?.Invoke(this, EventArgs.Empty);
        }
    }
}
