/*
 * Puts each effect's panel on a Card with a card-back image. Each card sits in a canvas that has
 * its own PlaneProjection. On every tick the previous card spins and its holder drifts up, left
 * and slightly back. The next card's holder starts 1600 units deep and moves toward Z = 0.
 * Per-tick speeds are computed in Init from the number of ticks in the transition, while
 * completion is decided by wall-clock time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Project_7.ModelItems;

namespace Project_7.Effects
{
    /// <summary>
    /// Card transition: the previous effect spins away on a card while
    /// the next effect's card zooms in from the back.
    /// </summary>
    public class CardTransition : Transition
    {
        private IList<Card> _bgCards;

        private Card _previousEffectCard;
        private Card _nextEffectCard;
        private Canvas _previousEffectCardHolder;
        private Canvas _nextEffectCardHolder;

        private double _xMovementSpeed;
        private double _zMovementSpeed;
        private double _yMovementSpeed;

        public override void Init(int height, int width, Effect previous, Effect next)
        {
            base.Init(height, width, previous, next);
            Image previousCardBg = new Image();
            previousCardBg.Source = new BitmapImage(new Uri("Assets/cardbg.png", UriKind.Relative));
            Image nextCardBg = new Image();
            nextCardBg.Source = new BitmapImage(new Uri("Assets/cardbg.png", UriKind.Relative));

            // Both cards get their own Image, so each can show the background independently.
            _previousEffectCard = new Card(_previous, previousCardBg);
            _previousEffectCard.Width = width;
            _previousEffectCard.Height = height;
            _previousEffectCard.Projection = new System.Windows.Media.PlaneProjection();
            _nextEffectCard = new Card(_next, nextCardBg);
            _nextEffectCard.Width = width;
            _nextEffectCard.Height = height;
            _nextEffectCard.Projection = new System.Windows.Media.PlaneProjection();
            _nextEffectCardHolder = new Canvas();
            _previousEffectCardHolder = new Canvas();

            _nextEffectCardHolder.Children.Add(_nextEffectCard);
            _previousEffectCardHolder.Children.Add(_previousEffectCard);

            _previousEffectCardHolder.Projection = new System.Windows.Media.PlaneProjection();
            // The next card starts far behind the screen plane; the Z speed below is derived from
            // this value.
            _nextEffectCardHolder.Projection = new System.Windows.Media.PlaneProjection() { GlobalOffsetZ = -1600 };
            drawPanel.Children.Add(_previousEffectCardHolder);
            drawPanel.Children.Add(_nextEffectCardHolder);


            _transitionReady = false;

            // For example, a 1000 ms transition with 20 ms ticks gives 50 ticks.
            var ticksInTransition = Preferences.transitionLength.TotalMilliseconds / Preferences.tickLength.TotalMilliseconds;

            // width / 2 is integer division. With width 800 this gives (-1500 - 400) / 50 = -38
            // per tick. The X and Y speeds are added each tick without delta.
            _xMovementSpeed = (-1500 - width / 2 ) / ticksInTransition;
            _yMovementSpeed = (-1200 - height / 2) / ticksInTransition;
            // Covers the distance from -1600 to 0: 1600 / 50 = 32 per tick. Unlike X and Y, this
            // speed is multiplied by delta.
            _zMovementSpeed = (0 - (_nextEffectCardHolder.Projection as PlaneProjection).GlobalOffsetZ) / ticksInTransition;

        }

        public override void Tick(double delta)
        {
            base.Tick(delta);
            // Each card's DefineVisibleBG runs at the start of every tick, before this tick's
            // rotation is applied.
            _previousEffectCard.DefineVisibleBG();
            _nextEffectCard.DefineVisibleBG();
            double timePassed = (DateTime.Now - _startTime).TotalMilliseconds;


            // Sets the next holder's Z to 0 once time is up; the Z step further down is still
            // added on this tick.
            if (timePassed >= Preferences.transitionLength.TotalMilliseconds)
            {
                _transitionReady = true;
                (_nextEffectCardHolder.Projection as PlaneProjection).GlobalOffsetZ = 0;
                
            }
            
            (_previousEffectCard.Projection as PlaneProjection).RotationX += 20;
            (_previousEffectCard.Projection as PlaneProjection).RotationY += 12;

            (_previousEffectCardHolder.Projection as PlaneProjection).GlobalOffsetZ -= 1;
            (_previousEffectCardHolder.Projection as PlaneProjection).GlobalOffsetY += _yMovementSpeed;
            (_previousEffectCardHolder.Projection as PlaneProjection).GlobalOffsetX += _xMovementSpeed;

           (_nextEffectCardHolder.Projection as PlaneProjection).GlobalOffsetZ += _zMovementSpeed * delta;

        }

        /// <summary>
        /// Nothing to start; movement is driven entirely by Tick.
        /// </summary>
        public override void Start()
        {
        }

        public override void Stop()
        {
            // Clearing the cards and drawPanel removes the effect panels and the holders that Init
            // added.
            _previousEffectCard.Children.Clear();
            _nextEffectCard.Children.Clear();
            drawPanel.Children.Clear();
        }
    }
}
