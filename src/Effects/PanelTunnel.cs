/*
 * Shows a tunnel image through a TunnelShader. Each tick moves the shader's Center along a
 * wandering curve and scrolls its Offset steadily. Start and Stop do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Project_7.Demo_Engine_Interfaces;
using Project_7.Shaders;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Project_7.Effects
{
    public class PanelTunnel : Effect
    {
        List<Image> panels;

        private int _tx, _ty;
        private int _radius, _tl;
        private WriteableBitmap _bmd;
        private WriteableBitmap _texture;

        private TunnelShader shader;
        private double _degree;
        public override void Init(int height, int width)
        {
            base.Init(height, width);
            System.Windows.Media.PlaneProjection projector = new System.Windows.Media.PlaneProjection();
            projector.GlobalOffsetY = 200;
            projector.GlobalOffsetX = 200;
            Image img = new Image();
            var uriSource = new Uri("Assets/tunnelpipes.png", UriKind.Relative);
            BitmapImage source = new BitmapImage(uriSource);
            img.Source = source;

            shader = new TunnelShader();
            shader.Center = new Point(0.5, 0.5);
            shader.Offset = new Point(0, 0);
            shader.Imgsize = new Point(1, 1);
            img.Effect = shader;

            drawPanel.Children.Add(img);
        }

        /// <summary>
        /// The same Id string is shared by every instance.
        /// </summary>
        private static String _id ="PanelTunnel";
      
        public override void Tick(double delta)
        {
            Point point1 = shader.Center;
            point1 = new Point(point1.X, shader.Center.Y);
            // X stays in 0.1 to 0.9. Y uses 1.3 times the angle, so the path does not close after
            // one X cycle. At _degree 0 the Center is (0.5, 0.9).
            point1.X = Math.Sin(_degree) * 0.4 + 0.50f;
            point1.Y = Math.Cos(_degree * 1.3) * 0.4 + 0.50f;
            shader.Center = point1;

            Point point2 = shader.Offset;
            point2 = new Point(point2.X, shader.Offset.Y);
            // Offset grows by a fixed 0.01 and 0.02 per tick, regardless of delta, and is never
            // wrapped.
            point2.X += 0.01;
            point2.Y += 0.02;
            shader.Offset = point2;
            // At 0.02 per tick, the angle takes about 314 ticks to complete 2π.
            _degree += 0.02;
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
}
