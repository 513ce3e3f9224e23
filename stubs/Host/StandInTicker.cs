// Stand-in for the platform's animation ticker, used by the tests and the example: it never fires by itself.
using System;
using Microsoft.Maui.Animations;

namespace StandIn
{
    /// <summary>A ticker that never fires; the host runs animations instead.</summary>
    public class StandInTicker : ITicker
    {
        /// <summary>Gets whether the ticker was started.</summary>
        public bool IsRunning { get; private set; }

        /// <summary>Gets true: animations are enabled.</summary>
        public bool SystemEnabled => true;

        /// <summary>Gets or sets the frame rate; unused.</summary>
        public int MaxFps { get; set; } = 60;

        /// <summary>Gets or sets the action a real ticker would fire; never called here.</summary>
        public Action? Fire { get; set; }

        /// <summary>Marks the ticker as started.</summary>
        public void Start() => this.IsRunning = true;

        /// <summary>Marks the ticker as stopped.</summary>
        public void Stop() => this.IsRunning = false;
    }
}
