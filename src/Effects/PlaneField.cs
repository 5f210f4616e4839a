/*
 * Shows one full-size image through a PlaneShader and animates the shader on each Tick. Its Center
 * wanders in a Lissajous-like path that the music's Power level pushes down, and its Offset drifts
 * steadily. Init must run before Tick, since Tick reads the shader that Init creates. Start and
 * Stop do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Project_7.Demo_Engine;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using Project_7.Shaders;

namespace Project_7.Effects
{
    public class PlaneField : Effect
    {
        private static string _id = "PlaneField";

        List<Image> panels;

        int _tx;
        int _ty;
        int _radius;

        int _tl;

        WriteableBitmap _bmd;
        WriteableBitmap _texture;

        PlaneShader shader;

        public override void Init(int height, int width)
        {
            base.Init(height, width);

            var projection = new PlaneProjection(){GlobalOffsetY = 200,
                                                        GlobalOffsetX = 200};

            Image i = new Image();
            var s = new BitmapImage(new Uri("Assets/cardbg.png", UriKind.RelativeOrAbsolute));
            i.Source = s;
            i.Width = width;
            i.Height = height;

            shader = new PlaneShader();
            shader.Center = new System.Windows.Point(0.5, 0.5);
            shader.Offset = new System.Windows.Point(0, 0);
            shader.Imgsize = new System.Windows.Point(1, 1);

            i.Effect = shader;

            this.drawPanel.Children.Add(i);
        }
        double _degree;

        public override void Tick(double delta)
        {
            // Point is a struct, so the shader's Center is copied, changed and assigned back;
            // changing the copy alone would not reach the shader.
            var p = shader.Center;

            var n = new System.Windows.Point(p.X, shader.Center.Y);
            n.X = Math.Sin(_degree) * 0.5 + 0.5;
            // X sweeps 0..1 while Y sweeps 0.2..0.8 at 0.7 times the rate, so the path repeats
            // slowly, and Power shifts Y further. E.g. at _degree 0 with Power 0, Center is (0.5,
            // 0.8).
            n.Y = Math.Cos(_degree * 0.7) * 0.3 + 0.5 + ESingleton.Instance.SoundControl.Power * 1;

            shader.Center = n;

            var offset = shader.Offset;

            var offsetP = new System.Windows.Point(offset.X, shader.Offset.Y);

            // Offset grows without bound, by 0.01 and 0.02 per call, so after 100 calls it is (1,
            // 2); delta is ignored, so the drift speed follows the call rate.
            offsetP.X = offsetP.X + 0.01;
            offsetP.Y = offsetP.Y + 0.02;

            shader.Offset = offsetP;

            _degree += 0.05;
        }

        public override void Start()
        {
            
        }

        public override void Stop()
        {
            
        }

        public override string Id
        {
            get { return _id; }
        }
    }

    /// <summary>
    /// Plain mutable data holder for position, velocity and intensity; StartEffect uses it only for
    /// its emitters' X and Y.
    /// </summary>
    public class Particle
    {
        public double X;
        public double Y;
        public double Z;
        public double Intensity;
        public double Dx, Dy, Dz;
    }
    
}
