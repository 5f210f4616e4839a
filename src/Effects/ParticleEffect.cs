/*
 * Draws a cloud of points into a bitmap over a background image, and morphs it through a fixed
 * sequence of point shapes. Every frame, ProcessParticles clears the bitmap and advances two
 * timers. It blends each point from the current shape toward the next, rotates it by time-varying
 * angles, and plots it in one color. When a morph completes, the next pair of shapes is loaded.
 * Tick applies a pinch shader to the whole panel between 95 and 124 seconds of music playback, and
 * ProcessPinch drives it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Project_7.Utils;
using Random = Project_7.Utils.Random;

namespace Project_7.Effects
{
    public class ParticleEffect : Effect
    {
        /// <summary>
        /// Both arrays are flat x, y, z triples, so a point's index is a multiple of 3.
        /// </summary>
        double[] _curpoints;
        double[] _morphPoints;
        System.Windows.Media.Imaging.WriteableBitmap _bmd;
        double _ticks = 0;
        double _morphTimer = 0;
        int _curId = 0;
        /// <summary>
        /// The shape sequence. Entries at _curId and _curId + 1 are the current and target shapes.
        /// </summary>
        List<double[]> _points;
        bool _morphing = false;
        double _morphPhase = 0;
        Shaders.Pinch _pinch;
        /// <summary>
        /// Opaque white as a packed ARGB int: RGB 0xFFFFFF plus an alpha of 0xFF in the top byte.
        /// </summary>
        int _color = (255 << 16) + (255 << 8) + 255 + (-(1 << 24));
        int _width;
        int _height;
        

        static string _id = "ParticleEffect";

        public override void Init(int height, int width)
        {
            _points = new List<double[]>();
            // Shapes repeat in this list, so some morphs go from a shape onto itself and just hold
            // it.
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.komplex);
            _points.Add(Assets.ModelData.sqny);
            _points.Add(Assets.ModelData.ananasmurska);
            _points.Add(Assets.ModelData.mfx);
            _points.Add(Assets.ModelData.jumalauta);
            _points.Add(Assets.ModelData.hedelmae);
            _points.Add(Assets.ModelData.pyrotech);
            _points.Add(Assets.ModelData.dekadence);
            _points.Add(Assets.ModelData.bombsquad);
            _points.Add(Assets.ModelData.traction);
            _points.Add(Assets.ModelData.mattCurrent);
            _points.Add(Assets.ModelData.fairlight);
            _points.Add(Assets.ModelData.farbraush);
            _points.Add(Assets.ModelData.minority);
            _points.Add(Assets.ModelData.evoflash);
            _points.Add(Assets.ModelData.flashfi);
            _points.Add(Assets.ModelData.surupaa);
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.surupaa);
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.surupaa);
            _points.Add(Assets.ModelData.hymypaa);
            _points.Add(Assets.ModelData.surupaa);
            _points.Add(Assets.ModelData.hymypaa);

            base.Init(height, width);
            var bmp = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/particlebg.jpg", UriKind.Relative));
            Image imgbg = new Image();
            imgbg.Source = bmp;
            imgbg.Width = width;
            imgbg.Height = height;
            drawPanel.Children.Add(imgbg);
            
            // Seeds the shared Random used for the colors and the pinch centers.
            Random.Init(1234532);
            _bmd = new System.Windows.Media.Imaging.WriteableBitmap(width, height);

            for (int i = 0; i < _bmd.Pixels.Length; i++)
            {
                _bmd.Pixels[i] = -(1 << 24);
            }

            // Must run after _points is filled, because it reads entries 0 and 1.
            CreateParticles();

            Image img = new Image();
            img.Source = _bmd;
            img.Stretch = Stretch.Fill;
            drawPanel.Children.Add(img);

            _pinch = new Shaders.Pinch();
            _pinch.Amount = 1;
            // Until ProcessPinch runs, the pinch has an off-screen center and radius 0.
            _pinch.Centerx = -0.5;
            _pinch.Centery = -0.5;
            _pinch.Radius = 0;

            _width = width;
            _height = height;
        }

        private void CreateParticles()
        {
            _curpoints = _points[0];
            _morphPoints = _points[1];
        }

        private void ProcessParticles(double delta)
        {
            // Every pixel is cleared to 0 (fully transparent), so only this frame's points show and
            // the background image shows through.
            for (int i = 0; i < _bmd.Pixels.Length; i++)
            {
                _bmd.Pixels[i] = 0;
            }

            _ticks += delta;
            _morphTimer += delta;
            // Each time the accumulated delta exceeds 70, the timer restarts and a new morph
            // begins.
            if (_morphTimer > 70)
            {
                _morphTimer = 0;
                // color
                _color = (255 << 16) + ((int)(Random.NextDouble() * 255) << 8) + (int)(Random.NextDouble() * 255);
                _color = _color + (-(1 << 24));

                _morphPhase = 0;
                _morphing = true;
            }

            if (_morphing)
            {
                // The phase grows by delta / 15, so with delta 1 a morph takes 15 ticks to reach
                // 1.
                _morphPhase += (1.0 / 15.0) * delta;
            }

            Console.WriteLine(_curpoints.Length);
            for (int i = 0; i < _curpoints.Length; i += 3)
            {
                bool doDraw = false;
                double x = _curpoints[i];
                double y = _curpoints[i + 1];
                double z = _curpoints[i + 2];

                if (_morphing)
                {
                    int endId = i;

                    // When the target has more points, source points are spread over it. endId =
                    // point * targetPoints / sourcePoints * 3 is always a multiple of 3, so x, y, z
                    // stay aligned. For example, with 100 source and 200 target points, point 1 (i
                    // = 3) gives 1 * 200 / 100 * 3 = 6, the target's point 2.
                    if (_morphPoints.Length > _curpoints.Length)
                    {
                        endId = (i / 3) * (_morphPoints.Length / 3) / (_curpoints.Length / 3) * 3;
                    }

                    // Linear blend between the two shapes: phase 0 gives the current point and
                    // phase 1 gives the target. The modulo wraps indices when the target is
                    // shorter. For example, with 200 source and 100 target points, i = 450 becomes
                    // 450 % 300 = 150, which is target point 50.
                    x = _curpoints[i] - ((_curpoints[i] - _morphPoints[endId % _morphPoints.Length]) * _morphPhase);
                    y = _curpoints[i + 1] - ((_curpoints[i + 1] - _morphPoints[(endId % _morphPoints.Length) + 1]) * _morphPhase);
                    z = _curpoints[i + 2] - ((_curpoints[i + 2] - _morphPoints[(endId % _morphPoints.Length) + 2]) * _morphPhase);

                    // This is checked on the first point of the frame. The switch therefore
                    // happens at i = 0, and the remaining points of that frame are read from the
                    // new shape without blending.
                    if (_morphPhase >= 1)
                    {
                        _morphing = false;
                    // With the 27 shapes listed in Init, _curId stops at 25 (pair 25, 26). After
                    // that, both arrays point at the last shape.
                    if (_curId < _points.Count - 2)
                        {
                            _curId++;
                            _curpoints = _points[_curId];
                            _morphPoints = _points[_curId + 1];
                        }
                        else
                        {
                            _curpoints = _points[_points.Count - 1];
                            _morphPoints = _points[_points.Count - 1];
                        }
                    }
                }
                // All three angles oscillate with _ticks. Z swings within ±π/7 and X within ±π/3.
                // The Y angle is (π/6)·cos(sin(t/10)), which stays between about 0.28 and 0.52
                // rad.
                RotateZ(ref x, ref y, ref z, (Math.PI / 7) * Math.Cos(_ticks / 15));
                RotateX(ref x, ref y, ref z, ((2 * Math.PI) / 6) * Math.Sin(_ticks / 20));
                RotateY(ref x, ref y, ref z, ((2 * Math.PI) / 12) * Math.Cos(Math.Sin(_ticks / 10)));

                int xf, yf;
                // Orthographic projection that ignores z. It centers horizontally and shifts up 50
                // pixels.
                xf = (int)x + _width / 2;
                yf = (int)y + _height / 2 - 50;

                // doDraw is set for points outside the area, and only points where it stays false
                // are plotted.
                if (xf > _width || xf < 0)
                {
                    doDraw = true;
                }
                if (yf > _height || yf < 0)
                {
                    doDraw = true;
                }

                if (!doDraw)
                {
                    // This second check also rejects xf == _width and yf == _height, which pass
                    // the test above. The index assumes the bitmap's row width equals _width.
                    if (yf < _bmd.PixelHeight && yf >= 0 && xf >= 0 & xf < _bmd.PixelWidth)
                    {
                        _bmd.Pixels[yf * _width + xf] = _color;
                    }
                }
            }

            // Invalidate makes the bitmap redraw with this frame's pixels.
            _bmd.Invalidate();
        }

        private void RotateX(ref double x, ref double y, ref double z, double deg)
        {
            // The new values are computed from the unchanged inputs before any ref parameter is
            // overwritten. Writing y first would corrupt the z formula.
            var nx = x;
            var ny = y * Math.Cos(deg) - z * Math.Sin(deg);
            var nz = (y * Math.Sin(deg) + z * Math.Cos(deg));
            x = nx;
            y = ny;
            z = nz;
        }

        private void RotateY(ref double x, ref double y, ref double z, double deg)
        {
            var nx = x * Math.Cos(deg) + z * Math.Sin(deg);
            var ny = y;
            var nz = x * Math.Sin(deg) + z * Math.Cos(deg);
            x = nx;
            y = ny;
            z = nz;
        }

        private void RotateZ(ref double x, ref double y, ref double z, double deg)
        {
            // Standard rotation in the XY plane; z is left as it is.
            var nx = (x * Math.Cos(deg)) - (y * Math.Sin(deg));
            var ny = x * Math.Sin(deg) + (y * Math.Cos(deg));
            var nz = z;
            x = nx;
            y = ny;
            z = nz;
        }


        public override void Tick(double delta)
        {
            ProcessParticles(delta);

            // At exactly 124 seconds the first branch wins, so the pinch is still applied. After
            // that it is removed. Before 95 seconds, the panel effect is not touched.
            if (Demo_Engine.ESingleton.Instance.SoundControl.MusicPosition.TotalSeconds >= 95.0 &&
                Demo_Engine.ESingleton.Instance.SoundControl.MusicPosition.TotalSeconds <= 124.0)
            {
                drawPanel.Effect = _pinch;
                ProcessPinch(delta);
            }
            else if (Demo_Engine.ESingleton.Instance.SoundControl.MusicPosition.TotalSeconds >= 124)
            {
                drawPanel.Effect = null;
            }
           
        }

        private void ProcessPinch(double delta)
        {
            // The radius swings between -0.5 and 0.5 as _ticks grows.
            _pinch.Radius = Math.Cos(_ticks / 5) / 2;

            // New centers are picked while the integer part of _ticks is even, which is alternate
            // spans of one time unit.
            if ((int)(_ticks % 2) == 0)
            {
                _pinch.Centerx = Random.NextDouble();
                _pinch.Centery = Random.NextDouble();
                // Values strictly between 0.1 and 0.5 snap to 0.1, and values between 0.5 and 0.9
                // snap to 0.9, which pushes the center toward the edges. For example, 0.3 becomes
                // 0.1 and 0.7 becomes 0.9.
                if (_pinch.Centerx > 0.1 && _pinch.Centerx < 0.5)
                {
                    _pinch.Centerx = 0.1;
                }
                if (_pinch.Centerx < 0.9 && _pinch.Centerx > 0.5)
                {
                    _pinch.Centerx = 0.9;
                }
                if (_pinch.Centery > 0.1 && _pinch.Centery < 0.5)
                {
                    _pinch.Centery = 0.1;
                }
                if (_pinch.Centery < 0.9 && _pinch.Centery > 0.5)
                {
                    _pinch.Centery = 0.9;
                }
            }
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override string Id
        {
            get
            {
                return _id;
            }
        }
    }
}
