/*
 * Shows one picture through a MirrorShader whose second sampler is the same picture, and animates
 * the shader. Init loads the image from Assets, puts the shaded Image on the panel and sets the
 * starting scale. Tick advances an angle and derives the shader's offset and scale from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Project_7.Demo_Engine;
using Project_7.Shaders;

namespace Project_7.Effects
{
   

    public class MirrorEffect:Effect
    {
        private MirrorShader shader;
        private double _degree;

        public override void Init(int height, int width)
        {
            base.Init(height, width);

            var projection = new PlaneProjection();
            projection.GlobalOffsetY = 200;
            projection.GlobalOffsetX = 200;

            var image = new Image();

            var img = new BitmapImage(new Uri("Assets/mirror.JPG", UriKind.Relative));
            
            shader = new MirrorShader();

            shader.Offset = new Point(0, 0);

            image.Source = img;
            shader.input2 = new ImageBrush { ImageSource = img };
            shader.Scale = 0.7;
            shader.Offset = new Point(0.5, 0.5);
            
            var writeableBitmap = new WriteableBitmap(Preferences.Width, Preferences.Height);
            
            for (int i = 0; i < writeableBitmap.Pixels.Length; i++)
            {
                writeableBitmap.Pixels[i] = unchecked((int)0xFF000000);
            }

            
            image.Effect = shader;
            
            drawPanel.Children.Add(image);


        }

        public override void Tick(double delta)
        {
            _degree += 0.02;
            // Offset X and Y each stay between 0 and 0.5, and Scale swings between 0.4 and 1.0.
            // _degree grows by 0.02 per tick regardless of delta, so the motion speed follows the
            // tick rate.
            shader.Offset = new Point(Math.Sin(_degree/2) * 0.25 + 0.25, Math.Cos(_degree) * 0.25 + 0.25);
            shader.Scale = Math.Sin(_degree*3)*0.3 + 0.7;
        }

       

        public override void Start()
        {
        }

        public override void Stop()
        {
            
        }


        public override string Id { get { return ("MirrorEffect"); } }
    }
}
