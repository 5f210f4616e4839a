/*
 * Cross-fades between two effects by brightness. Each effect's panel goes into its own canvas with
 * a ContrastShader. During the first half of the transition the previous panel's brightness rises
 * from 0. After that the previous panel is hidden, the next panel is shown, and its brightness
 * falls from 1. Once the full length has passed, both shaders are removed and the next panel is
 * left visible. Init must run before Tick, and Stop detaches everything.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Project_7.Shaders;

namespace Project_7.Effects
{
    public class BrightnessTransition : Transition
    {
        
        private Canvas _previousEffectHolder;
        private Canvas _nextEffectHolder;

        private ContrastShader _previousShader;
        private ContrastShader _nextShader;

        private double _brightnessSpeed;

        public override void Init(int height, int width, Effect previous, Effect next)
        {
            base.Init(height, width, previous, next);
            _previousEffectHolder = new Canvas();
            _nextEffectHolder = new Canvas();

            // Each effect's DrawingPanel is moved into its own holder. Stop clears the holders,
            // which lets go of those panels again.
            _previousEffectHolder.Children.Add(previous.DrawingPanel);
            _nextEffectHolder.Children.Add(next.DrawingPanel);
            _previousShader = new Project_7.Shaders.ContrastShader();
            _previousShader.Brightness = 0;
            _previousShader.Contrast = 1;
            _previousEffectHolder.Effect = _previousShader;

            _nextShader = new Project_7.Shaders.ContrastShader();
            _nextShader.Brightness = 1;
            _nextShader.Contrast = 1;
            _nextEffectHolder.Effect = _nextShader;

            _previousEffectHolder.Visibility = System.Windows.Visibility.Visible;
            _nextEffectHolder.Visibility = System.Windows.Visibility.Collapsed;

            this.drawPanel.Children.Add(_previousEffectHolder);
            this.drawPanel.Children.Add(_nextEffectHolder);

            // Spreads a change of 1 over half the transition's ticks. For example, a 1000 ms
            // transition with 20 ms ticks gives 50 ticks, so the speed is 1 / 25 = 0.04 per tick.
            // With a delta of 1, brightness reaches 1 at the halfway point.
            _brightnessSpeed = 1 / ((Preferences.transitionLength.TotalMilliseconds / Preferences.tickLength.TotalMilliseconds) / 2);

        }

        public override void Tick(double delta)
        {
            base.Tick(delta);

            // Progress is measured in wall-clock time since _startTime, not by counting ticks. The
            // brightness steps, by contrast, scale with delta.
            double timePassed = (DateTime.Now - _startTime).TotalMilliseconds;

            // At the end, the shaders are dropped and the next panel is shown unfiltered. The
            // half-based branch below still runs on this same tick.
            if (timePassed >= Preferences.transitionLength.TotalMilliseconds)
            {
                _transitionReady = true;
                _previousEffectHolder.Effect = null;
                _nextEffectHolder.Effect = null;

                _nextEffectHolder.Visibility = System.Windows.Visibility.Visible;
                _previousEffectHolder.Visibility = System.Windows.Visibility.Collapsed;

            }

            // First half: only the previous panel is visible, and it brightens.
            if (timePassed <= Preferences.transitionLength.TotalMilliseconds / 2)
            {
                _previousShader.Brightness += _brightnessSpeed * delta;

            }

            else
            {
                // Second half: the next panel takes over and darkens from full brightness.
                _nextEffectHolder.Visibility = System.Windows.Visibility.Visible;
                _previousEffectHolder.Visibility = System.Windows.Visibility.Collapsed;
                _nextShader.Brightness -= _brightnessSpeed * delta;


            }
           
            
            
        }

        /// <summary>
        /// Nothing to do here; all setup happens in Init.
        /// </summary>
        public override void Start()
        {

        }

        public override void Stop()
        {
            // Emptying drawPanel and both holders, along with dropping the shaders, undoes what
            // Init built.
            this.drawPanel.Children.Clear();
            _previousEffectHolder.Effect = null;
            _nextEffectHolder.Effect = null;
            _previousEffectHolder.Children.Clear();
            _nextEffectHolder.Children.Clear();
        }
    }
}
