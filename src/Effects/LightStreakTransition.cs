/*
 * Blends from one effect to the next with LightStreak shaders. Each effect's panel goes into its
 * own holder canvas that carries a shader, and both holders sit on this transition's panel. During
 * the first half of the transition, the outgoing panel's streak scale grows and its bright
 * threshold falls. In the second half, the incoming panel is shown and its streaks are walked
 * back. Init must run before Tick, and Stop takes the effects' panels out of the holders again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Project_7.Demo_Engine;
using Project_7.Shaders;

namespace Project_7.Effects
{
    public class LightStreakTransition : Transition
    {
        private Canvas _previousEffectHolder;
        private Canvas _nextEffectHolder;

        private LightStreak _previousShader;
        private LightStreak _nextShader;

        private double _scaleSpeed;
        private double _brightSpeed;

        public override void Init(int height, int width, Effect previous, Effect next)
        {
            base.Init(height, width, previous, next);

            _previousEffectHolder = new Canvas();
            _nextEffectHolder = new Canvas();

            // A UI element can have only one parent, so Stop clears these children before the
            // panels can be placed elsewhere.
            _previousEffectHolder.Children.Add(previous.DrawingPanel);
            _nextEffectHolder.Children.Add(next.DrawingPanel);

            _previousShader = new LightStreak();
            _previousShader.Attenuation = 0.5;
            _previousShader.Brightthreshold = 0.97;
            _previousShader.Scale = 0.5;

            _previousEffectHolder.Effect = _previousShader;

            _nextShader = new LightStreak();
            _nextShader.Attenuation = 0.5;
            // The incoming shader starts at the values the outgoing one is driven toward
            // (threshold -1, scale 3), and Tick moves it back toward threshold 0.97 and scale 0.5.
            _nextShader.Brightthreshold = -1;
            _nextShader.Scale = 3;

            _nextEffectHolder.Effect = _nextShader;

            _previousEffectHolder.Visibility = Visibility.Visible;
            _nextEffectHolder.Visibility = Visibility.Collapsed;

            drawPanel.Children.Add(_previousEffectHolder);
            drawPanel.Children.Add(_nextEffectHolder);

            // framesToShow is the number of ticks in half the transition. For example, 2000 ms
            // with 20 ms ticks gives 50, so _scaleSpeed = 2.5/50 = 0.05 and _brightSpeed =
            // -1.97/50 = -0.0394 per unit of delta.
            var framesToShow = Preferences.transitionLength.TotalMilliseconds/Preferences.tickLength.TotalMilliseconds/2;

            _scaleSpeed = (3 - 0.5)/framesToShow;
            _brightSpeed = (-1 - 0.97)/framesToShow;
            
        }


        public override void Tick(double delta)
        {
            base.Tick(delta);

            var diffInMs = (DateTime.Now - _startTime).TotalMilliseconds;

            // Once the full length has passed, the transition is flagged ready and both shaders
            // are detached, leaving the incoming panel shown plainly. The second-half branch below
            // still runs on this tick.
            if (diffInMs >= Preferences.transitionLength.TotalMilliseconds)
            {
                _transitionReady = true;
                _previousEffectHolder.Effect = null;
                _nextEffectHolder.Effect = null;

                _nextEffectHolder.Visibility = Visibility.Visible;
                _previousEffectHolder.Visibility = Visibility.Collapsed;
            }


            // Elapsed time is wall-clock time from _startTime, while the shader steps scale with
            // delta. The shaders reach their end values at the half-way point only if delta sums
            // to framesToShow over that half.
            if (diffInMs <= Preferences.transitionLength.TotalMilliseconds/2)
            {
                
                _previousShader.Scale += _scaleSpeed*delta;
                _previousShader.Brightthreshold += _brightSpeed*delta;
            }
            else
            {
                _nextEffectHolder.Visibility = Visibility.Visible;
                _previousEffectHolder.Visibility = Visibility.Collapsed;

                _nextShader.Scale -= _scaleSpeed * delta;
                _nextShader.Brightthreshold -= _brightSpeed*delta;
            }
        }

        public override void Start()
        {
            
        }

        public override void Stop()
        {
            drawPanel.Children.Clear();

            _previousEffectHolder.Effect = null;
            _nextEffectHolder.Effect = null;

            drawPanel.Effect = null;

            _previous.DrawingPanel.Effect = null;
            _next.DrawingPanel.Effect = null;

            _previousEffectHolder.Children.Clear();
            _nextEffectHolder.Children.Clear();
        }
    }
}
