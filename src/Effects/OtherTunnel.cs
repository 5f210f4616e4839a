/*
 * Draws a tunnel by applying a TunnelShader to a background image, with a ContrastShader over the
 * whole panel for music-timed flashes. Each Tick moves the tunnel centre on a looping path and
 * scrolls the shader offset. It then either sets a flash of brightness 0.4 or fades brightness
 * toward -0.1. Flashes depend on the music position read through ESingleton, so they happen only
 * inside two fixed windows of the track.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Project_7.Demo_Engine;
using Project_7.Shaders;

namespace Project_7.Effects
{
    public class OtherTunnel:Effect
    {
        private List<Image> panels;

        private static string _id = "OtherTunnel";
        private  int _tx;
        private  int _ty;
        private  int _radius;
        private  int _tl;
        private WriteableBitmap _bmd;
        private WriteableBitmap _texture;

        private TunnelShader shader;
        private double _degree;
        private double _counter;
        private ContrastShader cs;
        private double _confirmTime;
        

        public override void Init(int height, int width)
        {
            base.Init(height, width);


            var projection = new PlaneProjection();
            projection.GlobalOffsetY = 200;
            projection.GlobalOffsetX = 200;

            var image = new Image();

            var img = new BitmapImage(new Uri("Assets/tunnelbg.jpg", UriKind.Relative));

            image.Source = img;

            shader = new TunnelShader();
            shader.Center = new Point(0.5, 0.5);
            shader.Offset = new Point(0, 0);
            shader.Imgsize = new Point(1, 1);

            image.Effect = shader;

            drawPanel.Children.Add(image);

            cs = new ContrastShader();
            cs.Brightness = 0;
            cs.Contrast = 1;

            drawPanel.Effect = cs;


        }

        public override void Tick(double delta)
        {
            _counter += delta;
            // The centre stays within 0.1..0.9 on each axis. The 1.7 factor makes Y cycle at a
            // different rate from X.
            shader.Center = new Point(shader.Center.X, shader.Center.Y) { X = Math.Sin(_degree) * 0.4 + 0.5, Y = Math.Cos(_degree * 1.7) * 0.4 + 0.5 };
            var p = shader.Offset;
            // The offset grows by (0.01, 0.02) every tick with no upper bound.
            shader.Offset = new Point(p.X, shader.Offset.Y) { X = p.X + 0.01, Y = p.Y + 0.02 };
            _degree += 0.03;
            _confirmTime += 0.03 * delta;

            // A flash needs both counters past their thresholds and the music between 73 and 76.5
            // s or between 80.5 and 86 s. _counter resets on each flash, so flashes are more than
            // 4 units of delta apart.
            if (_counter > 4 && _confirmTime > 3.5 && 
                ((ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds > 73000 && ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds < 76500)
                 ||
                 (ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds > 80500 && ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds < 86000)))
            {
                drawPanel.Effect = cs;
                _counter = 0;
                cs.Brightness = 0.4;
            }
            else
            {
                // Between flashes, brightness drops 0.08 per tick. A 0.4 flash therefore reaches
                // the -0.1 floor on the seventh tick.
                cs.Brightness = Math.Max(-0.1, cs.Brightness - 0.08);
            }
        }

        public override void Start()
        {
        }

        public override void Stop()
        {

        }


        public override string Id { get { return _id; } }
    }
}
