/*
 * Base for effects that move from one effect to another. Init stores both effects and the start
 * time, Tick advances both, and subclasses set TransitionReady when finished. The start time is
 * taken in Init, so timing runs from initialisation, not from Start.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Project_7.Effects
{
    public class Transition : Effect
    {
        protected Effect _previous;
        protected Effect _next;

        protected DateTime _startTime;
        protected bool _transitionReady;

        public virtual void Init(int height, int width, Effect previous, Effect next)
        {
            base.Init(height, width);

            _startTime = System.DateTime.Now;
            _previous = previous;
            _next = next;
        }

        public bool TransitionReady
        {
            get { return _transitionReady; }
            set { _transitionReady = value; }
        }

        public Effect PreviousEffect
        {
            get { return _previous; }
        }

        public Effect NextEffect
        {
            get { return _next; }
        }

        public override void Tick(double delta)
        {
            // Both wrapped effects keep animating during the transition, the next one first.
            _next.Tick(delta);
            _previous.Tick(delta);
        }

       

        
        public override void Start()
        {
        }

        public override void Stop()
        {
            
        }


        public override string Id
        {
            get { return "tra"; }
        }

    }
}
