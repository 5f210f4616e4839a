/*
 * Displays an image through a bump-mapping pixel shader and moves the shader's light point along a
 * looping path. Init loads the image, its map and a second copy for the Original sampler, and sets
 * fixed Center and Imgsize. Tick changes only Light.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Project_7.Shaders;
using Project_7.Assets;
using Project_7.Effects;

namespace Project_7.Effects
{
    public class Mirror2Effect : Effect
    {
        BumpShader _shader;
        double _degree = 0;

        Image img;

        public override void Init(int height, int width)
        {
            base.Init(height, width);
            PlaneProjection projection = new PlaneProjection();
            projection.GlobalOffsetY = 200;
            projection.GlobalOffsetX = 200;
            img = new Image();
            var source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/tokamirro2.png", UriKind.Relative));
            var map = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/tokamirroMAP2.png", UriKind.Relative));
            var original = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/tokamirro2.png", UriKind.Relative));

            _shader = new BumpShader();
            // The displayed image reaches the shader as the element's implicit sampler 0. Original
            // and BumpMap are the extra samplers bound to registers 2 and 1.
            _shader.Original = new ImageBrush() { ImageSource = original };
            _shader.BumpMap = new ImageBrush() { ImageSource = map };
            _shader.Center = new Point(0.5, 0.5);
            _shader.Imgsize = new Point(1, 1);
            _shader.Light = new Point(0, 0);

            var bmp = new System.Windows.Media.Imaging.WriteableBitmap(Preferences.Width, Preferences.Height);
            for (int i = 0; i < bmp.Pixels.Length; i++)
            {
                bmp.Pixels[i] = (-(1 << 24));
            }


            img.Source = source;
            img.Effect = _shader;
            drawPanel.Children.Add(img);
        }


        public override void Tick(double delta)
        {
            _degree += 0.02;
            // _degree grows by 0.02 per tick regardless of delta. The sine and cosine terms run at
            // rates 1 and 1.64, so both coordinates stay within 0.1–0.9 and trace a
            // Lissajous-style path. The first Tick gives about (0.51, 0.90).
            _shader.Light = new Point(Math.Sin(_degree) * 0.4 + 0.5, Math.Cos(_degree*1.64) * 0.4 + 0.5);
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
                return "Mirror2Effect";
            }
        }
    }
}
