/*
 * Plays a timed demo. Init builds three stacked canvases, a sound control and a dictionary of
 * effects, and Start shows a start effect and starts a dispatcher timer. On each tick the music
 * position picks the effect that should be on screen. When that differs from the current effect, a
 * light-streak transition is put on the drawing canvas and ticked until it reports ready, and then
 * the target effect's panel replaces it. The layout root, the canvases and the sound control are
 * shared through ESingleton.Instance. Init must run before Start, because Start uses the timer and
 * the drawing canvas that Init creates.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Project_7.ModelItems;
using System.Windows.Media;
using System.Windows;
using System;
using Project_7.Effects;
using Project_7.Demo_Engine_Interfaces;

namespace Project_7.Demo_Engine
{
    public class DemoEngine : IDemoEngine
    {
        #region Variable Declaration
        
        int _width;
        int _height;
        int _length;
        double _runningTime;
        DateTime _lastTime;
        int _transitionTime;
        Color _bgColor;
        Grid _layoutRoot;

        double rotMinus = 2;

        /// <summary>
        /// Ascending music positions in milliseconds at which the sequence changes. GetNextEffect
        /// tests them from the last entry backwards, so the highest threshold that the position has
        /// reached decides the effect.
        /// </summary>
        double[] _timing = new double[] {0, 10750, 24000, 50000, 65000, 88000, 135000, 168000, 180000, 187000};

        List<Phase> phases;

        Card _card;
        Image back;
        Image front;

        Transition _transition;

        DateTime _startTime;
        ISoundControl _soundControl;

        private System.Windows.Threading.DispatcherTimer _timer;

        Effect _currentEffect = null;
        /// <summary>
        /// Effects keyed by their Id. GetNextEffect looks them up by literal names, so those
        /// strings must match the Ids registered in BuildEffects.
        /// </summary>
        IDictionary<string, Effect> _effects;
        #endregion

        public DemoEngine(Grid layoutRoot)
        {
            _layoutRoot = layoutRoot;
        }

        public void Init(int width, int height, int length, Color bgColor)
        {
            ESingleton.Instance.Root = _layoutRoot;
            
            back = new Image();
            front = new Image();

            back.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"Assets/cardbg.png", UriKind.RelativeOrAbsolute));
            
            _width = width;
            _height = height;
            _length = length;

            _bgColor = bgColor;

            _runningTime = 0;
            _effects = new Dictionary<string, Effect>();
            // Initialize Timer
            _timer = new System.Windows.Threading.DispatcherTimer();
            // The tick interval is also the unit of the frame delta computed in _timer_Tick.
            _timer.Interval = Preferences.tickLength;
            _timer.Tick += _timer_Tick;

            BuildCanvases(bgColor);

            _soundControl = new SoundControl();
            ESingleton.Instance.SoundControl = _soundControl;

            

            // Built after the singleton already holds the root, the canvases and the sound
            // control, so each effect's Init runs with those set. A repeated Id would make
            // Dictionary.Add throw ArgumentException.
            BuildEffects();

            
        }

        /// <summary>
        /// Creates three canvases of the demo size and adds them to the layout root in this order.
        /// The mask canvas with the solid background sits at the bottom, the drawing canvas is
        /// above it, and the foreground canvas is on top.
        /// </summary>
        private void BuildCanvases(Color bgColor)
        {
            var maskCanvas = new Canvas();
            maskCanvas.Height = _height;
            maskCanvas.Width = _width;
            maskCanvas.Background = new SolidColorBrush(bgColor);

            var drawingCanvas = new Canvas();
            drawingCanvas.Height = _height;
            drawingCanvas.Width = _width;

            var foregroundCanvas = new Canvas();
            foregroundCanvas.Width = _width;
            foregroundCanvas.Height = _height;

            ESingleton.Instance.ForegroundCanvas = foregroundCanvas;
            ESingleton.Instance.DrawingCanvas = drawingCanvas;
            ESingleton.Instance.Canvas = maskCanvas;

            _layoutRoot.Children.Add(maskCanvas);
            _layoutRoot.Children.Add(drawingCanvas);
            _layoutRoot.Children.Add(foregroundCanvas);
        }

        private void BuildEffects()
        {
            Plasma plasma = new Plasma();
            plasma.Init(_height, _width, 4);

            Cards52 cards = new Cards52();
            cards.plasma = new Plasma();
            // The card effect gets its own plasma, initialized at 252 by 180 before the cards
            // themselves are initialized.
            cards.plasma.Init(252, 180);
            cards.Init(_height, _width);

            ParticleEffect particleEffect = new ParticleEffect();
            particleEffect.Init(_height, _width);

            _effects.Add(plasma.Id, plasma);
            _effects.Add(cards.Id, cards);
            _effects.Add(particleEffect.Id, particleEffect);

            PanelTunnel tunnelEffect = new PanelTunnel();
            tunnelEffect.Init(_height, _width);
            _effects.Add(tunnelEffect.Id, tunnelEffect);

            PlaneField planeEffect = new PlaneField();
            planeEffect.Init(_height, _width);
            _effects.Add(planeEffect.Id, planeEffect);

            BlankEffect blankEffect = new BlankEffect();
            blankEffect.Init(_height, _width);
            _effects.Add(blankEffect.Id, blankEffect);

            OtherTunnel otherTunnelEffect = new OtherTunnel();
            otherTunnelEffect.Init(_height, _width);
            _effects.Add(otherTunnelEffect.Id, otherTunnelEffect);

            EndEffect endEffect = new EndEffect();
            endEffect.Init(_height, _width);
            _effects.Add(endEffect.Id, endEffect);

            MirrorEffect mirrorEffect = new MirrorEffect();
            mirrorEffect.Init(_height, _width);
            _effects.Add(mirrorEffect.Id, mirrorEffect);

            Mirror2Effect mirror2Effect = new Mirror2Effect();
            mirror2Effect.Init(_height, _width);
            _effects.Add(mirror2Effect.Id, mirror2Effect);
        }

        /// <summary>
        /// Maps a music position in milliseconds to an effect by testing thresholds from the latest
        /// down. For 70000 every check fails down to 65000, so OtherTunnel is returned. Positions
        /// below 10750 match nothing and return null, which leaves the current effect running. A
        /// name missing from _effects makes the indexer throw KeyNotFoundException.
        /// </summary>
        private Effect GetNextEffect(double runningTime)
        {
            Effect e = null;
            if (runningTime >= _timing[_timing.Length - 1])
            {
                e = _effects["Blank"];
            }
            else if (runningTime >= _timing[_timing.Length - 2])
            {
                e = _effects["EndEffect"];
            }
            else if (runningTime >= _timing[_timing.Length - 3])
            {
                e = _effects["PanelTunnel"];
            }
            else if (runningTime >= _timing[_timing.Length - 4])
            {
                e = _effects["Mirror2Effect"];
            }
            else if (runningTime >= _timing[_timing.Length - 5])
            {
                e = _effects["ParticleEffect"];
            }
            else if (runningTime >= _timing[_timing.Length - 6])
            {
                e = _effects["OtherTunnel"];
            }
            else if (runningTime >= _timing[_timing.Length - 7])
            {
                e = _effects["MirrorEffect"];
            }
            else if (runningTime >= _timing[_timing.Length - 8])
            {
                e = _effects["PlaneField"];
            }
            else if (runningTime >= _timing[_timing.Length - 9])
            {
                e = _effects["Plasma"];
            }

            return e;
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // Running time follows the music position rather than the wall clock, which keeps
            // effect changes in step with the sound.
            _runningTime = ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds;

            // Frames elapsed since the previous tick, as a multiple of the timer interval. With a
            // 20 ms interval and 40 ms elapsed the value is 2, so a late tick still advances
            // animations by the right amount. The first tick measures from the time that Start
            // recorded.
            double deltaFrames = ((DateTime.Now - _lastTime).TotalMilliseconds / (_timer.Interval.TotalMilliseconds));
            
            _lastTime = DateTime.Now;

            Effect nextEffect = GetNextEffect(ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds);

            if (nextEffect != null)
            {
                // Entered when the scheduled effect differs from the current one, and on every
                // tick while a transition runs. _currentEffect is dereferenced here, and it is set
                // in Start before the timer begins.
                if (_currentEffect.Id != nextEffect.Id || _transition != null)
                {
                    // No transition yet: the drawing canvas is cleared and a light-streak
                    // transition from the current effect to the scheduled one is shown.
                    if (_transition == null)
                    {
                        // start
                        ESingleton.Instance.DrawingCanvas.Children.Clear();
                        _transition = new LightStreakTransition();
                        _transition.Init(_height, _width, _currentEffect, nextEffect);

                        ESingleton.Instance.DrawingCanvas.Children.Add(_transition.DrawingPanel);

                    }
                    else if (_transition.TransitionReady)
                    {
                        // stop
                        ESingleton.Instance.DrawingCanvas.Children.Clear();
                        // The transition has finished, so its panel is removed and its target
                        // effect becomes current. The target is the one chosen when the transition
                        // began, so a schedule change made meanwhile only starts a new transition
                        // on the following tick.
                        _transition.Stop();
                        ESingleton.Instance.DrawingCanvas.Children.Add(_transition.NextEffect.DrawingPanel);
                        _currentEffect = _transition.NextEffect;
                        // Clearing the transition lets the next tick compare effect Ids again.
                        _transition = null;
                    }
                }
            }

            // Only one thing is ticked per frame: the transition while it runs, otherwise the
            // current effect.
            if (_transition != null)
            {    
                _transition.Tick(deltaFrames);
            }
            else
            {
                if (_currentEffect != null)
                {
                    _currentEffect.Tick(deltaFrames);
                }
            }
        }

        #region Interface Implementation

        public ISoundControl Sound
        {
            get { return _soundControl; }
        }

        public void Start()
        {
            new MandelbrotZoomer();

            _startTime = DateTime.Now;
            
            _lastTime = DateTime.Now;

            // The start effect is not in _effects. It stays current until the music reaches the
            // first threshold at 10750 ms.
            StartEffect startEffect = new StartEffect();
            startEffect.Init(_height, _width);
            _currentEffect = startEffect;

            ESingleton.Instance.DrawingCanvas.Children.Add(_currentEffect.DrawingPanel);

            _currentEffect.Start();

            // The timer starts last, after _currentEffect and _lastTime are set, since every tick
            // reads both.
            _timer.Start();
        }
        #endregion

        public void Start(int startPosition, int delay)
        {
        }
    }
}
