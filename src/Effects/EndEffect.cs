/*
 * Shows one image sized to the effect's area and, on each tick, moves it along its own Z axis. It
 * does this through a plane projection whose offset accumulates elapsed time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Project_7.Demo_Engine;
using System.Windows.Controls.Primitives;

namespace Project_7.Effects
{
    public class EndEffect : Effect
    {
        private Image imgb;
        PlaneProjection proj = new PlaneProjection();

        public override void Init(int height, int width)
        {
            base.Init(height, width);

            var bmp = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/loppugraffa.png", UriKind.Relative));
            imgb = new Image();
            imgb.Source = bmp;
            imgb.Width = width;
            imgb.Height = height;
            drawPanel.Children.Add(imgb);
        }

        public override string Id
        {
            get
            {
                return "EndEffect";
            }
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override void Tick(double delta)
        {
            // The offset grows by twice delta per tick; for example, delta 0.5 adds 1. Assigning
            // the same projection here is what first attaches it to the image, on the first Tick.
            proj.LocalOffsetZ = proj.LocalOffsetZ + (delta * 2);

            imgb.Projection = proj;
        }
    }
}
