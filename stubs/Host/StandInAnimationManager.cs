// Stand-in for the platform's animation manager, used by the tests and the example: it keeps animations until the host runs them to their end.
using System.Collections.Generic;
using Microsoft.Maui.Animations;

namespace StandIn
{
    /// <summary>Keeps committed animations and runs them to their end on request.</summary>
    public class StandInAnimationManager : IAnimationManager
    {
        /// <summary>The step given to each tick, in milliseconds.</summary>
        private const double StepMilliseconds = 10000;

        /// <summary>The most passes made by one <see cref="RunAll"/>.</summary>
        private const int MaxPasses = 100;

        /// <summary>The animations added and not yet finished.</summary>
        private readonly List<Animation> animations = new List<Animation>();

        /// <summary>Gets the ticker, which never fires by itself.</summary>
        public ITicker Ticker { get; } = new StandInTicker();

        /// <summary>Gets or sets the speed modifier.</summary>
        public double SpeedModifier { get; set; } = 1;

        /// <summary>Gets or sets whether the ticker starts by itself; false.</summary>
        public bool AutoStartTicker { get; set; }

        /// <summary>Keeps an animation.</summary>
        public void Add(Animation animation)
        {
            if (!this.animations.Contains(animation))
            {
                this.animations.Add(animation);
            }
        }

        /// <summary>Drops an animation.</summary>
        public void Remove(Animation animation) => this.animations.Remove(animation);

        /// <summary>Ticks every animation, including ones added meanwhile, until all have finished (bounded).</summary>
        public void RunAll()
        {
            for (int pass = 0; pass < MaxPasses && this.animations.Count > 0; pass++)
            {
                foreach (var animation in this.animations.ToArray())
                {
                    if (!animation.HasFinished)
                    {
                        animation.Tick(StepMilliseconds);
                    }

                    if (animation.HasFinished)
                    {
                        this.animations.Remove(animation);
                    }
                }
            }
        }
    }
}
