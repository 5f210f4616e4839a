/*
 * Draws a particle intro on a half-size bitmap. Two emitters trace curves around its center, and
 * each Tick spawns 15 green and 15 red particles that fall, age and vanish. A background image and
 * the blurred particle layer fade in at set music positions. The bitmap is cleared and redrawn on
 * every Tick, and particles live in one list kept across ticks. Init must run before Tick, which
 * uses every object Init creates; motion is per call, and the delta argument is unused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Project_7.Demo_Engine;
using System.Windows.Media.Effects;

namespace Project_7.Effects
{
    public class StartEffect : Effect
    {
        static string _id = "Start";
        /// <summary>
        /// Live particles kept between ticks; Tick appends 30 per call and removes those whose
        /// intensity runs out.
        /// </summary>
        private List<BParticle> _particles; 

        double _timePassed;
        Image _background;

        Particle _emitter1;
        Particle _emitter2;
       
        /// <summary>
        /// Half the effect's width and height; its pixels are rewritten on each Tick and shown
        /// through _particleHolder, stretched to full size.
        /// </summary>
        WriteableBitmap _bmd;
        private int _tick;
        private Image _particleHolder;

        double _degree;

        public override void Tick(double delta)
        {
            // Once the music reaches 4.5 s, the particle layer gains 0.1 opacity per Tick, so it
            // is fully shown after about ten ticks.
            if(Project_7.Demo_Engine.ESingleton.Instance.SoundControl.MusicPosition.TotalMilliseconds >= 4500 
                && _particleHolder.Opacity < 1)
            {
                _particleHolder.Opacity += 0.1;
            }


            TimeSpan pos = Project_7.Demo_Engine.ESingleton.Instance.SoundControl.MusicPosition;
            // From 1 s on, the background gains 0.05 opacity per Tick and reaches full opacity in
            // about twenty ticks.
            if (pos.TotalMilliseconds >= 1000 && _background.Opacity < 1)
            {
                _background.Opacity += 0.05;
            }


            _degree += 0.05;
            // Zero is fully transparent black, so each frame starts empty and shows only this
            // Tick's particle positions.
            for (int i = 0; i < this._bmd.Pixels.Length; i++)
            {
                _bmd.Pixels[i] = 0;
            }

            // sin·cos·125 equals 62.5·sin(2·_degree), so X swings twice for each Y swing and
            // emitter 1 traces a figure eight around the bitmap center; at 0.05 per Tick one loop
            // takes about 126 ticks.
            _emitter1.X = (int)((Math.Sin(_degree) * Math.Cos(_degree) * 125) + _bmd.PixelWidth / 2);
            _emitter1.Y = (int)(Math.Sin(_degree) * 125 + _bmd.PixelHeight / 2);

            // Shifting by π/2 turns sin into cos, giving X = center + 125·cos² and Y = center +
            // 125·cos, so emitter 2 stays right of center on a parabola-like arc; at _degree 0 it
            // sits 125 right of and 125 below the center.
            _emitter2.X = (int)((Math.Sin(_degree + (Math.PI / 2)) * Math.Cos(_degree) * 125) + _bmd.PixelWidth / 2);
            _emitter2.Y = (int)(Math.Sin(_degree + (Math.PI / 2)) * 125 + _bmd.PixelHeight / 2);

            // Fifteen particles per emitter per Tick, each placed up to 10 pixels right of and
            // below its emitter.
            for(int i = 0; i < 15; i++)
            {
                BParticle p = new BParticle();
                p.X = _emitter1.X + (Project_7.Utils.Random.NextDouble() * 10);
                p.Y = _emitter1.Y + (Project_7.Utils.Random.NextDouble() * 10);

                // The difference of two uniform values gives Dx in (-3, 3), clustered near 0; Dy
                // lies in 0.4 to 2.4, so every particle moves down.
                p.Dx = (Project_7.Utils.Random.NextDouble() - Project_7.Utils.Random.NextDouble()) * 3;
                p.Dy = (Project_7.Utils.Random.NextDouble()) * 2 + 0.4;

                // ARGB packing: 0x30 << 24 adds alpha 0x30 to green 0x00FF00, giving 0x3000FF00;
                // the red particles below become 0x30FF0000.
                p.color = 0xff00;
                p.color += 0x30 << 24;

                this._particles.Add(p);

            }

            for(int i = 0; i < 15; i++)
            {
                BParticle p = new BParticle();
                p.X = _emitter2.X + Project_7.Utils.Random.NextDouble() * 10;
                p.Y = _emitter2.Y + Project_7.Utils.Random.NextDouble() * 10;

                p.Dx = (Project_7.Utils.Random.NextDouble() - Project_7.Utils.Random.NextDouble()) * 3;
                p.Dy = (Project_7.Utils.Random.NextDouble()) * 2 + 0.4;

                p.color = 0xff0000;
                p.color += 0x30 << 24;

                this._particles.Add(p);

            }

            // Dead particles are removed after the loop, because removing inside this index loop
            // would shift the list and skip the next particle.
            List<BParticle> deadParticles = new List<BParticle>();
            for(int i = 0; i < this._particles.Count; i++)
            {
                BParticle p = _particles[i];

                // intensity starts at 255 and drops by 10 per Tick; after 25 ticks it is 5, so on
                // that pass the particle is marked, still drawn and moved once more, then removed.
                if (p.intensity < 10)
                {
                    deadParticles.Add(p);
                }

                // These bounds keep both writes inside the array: X > 1 makes X-1 at least 0 after
                // truncation, and X < PixelWidth keeps X at or below the last column. Each
                // particle paints a two-pixel horizontal dash; particles off the bitmap keep
                // moving but are not drawn.
                if (p.Y > 2 && p.Y < _bmd.PixelHeight - 2 && p.X > 1 && p.X < _bmd.PixelWidth)
                {
                    int col = p.color;

                    this._bmd.Pixels[(int)p.X + (int)p.Y * _bmd.PixelWidth] = col;
                    this._bmd.Pixels[(int)p.X - 1 + (int)p.Y * _bmd.PixelWidth] = col;
                }



                p.X = p.X + p.Dx;
                p.Y = p.Y + p.Dy;

                p.intensity -= 10;

                
            }

            for (int i = 0; i < deadParticles.Count; i++)
            {
                _particles.Remove(deadParticles[i]);
            }



            _tick += 2;

            _bmd.Invalidate();
        }

        double[] _path1Points =
            {309.2, 226.95, 298.05, 228.6, 287.3, 230.35, 276.7, 232.3, 266.15, 234.4, 255.6, 236.8, 245.15, 239.45, 234.75, 242.45, 224.45, 245.8, 214.3, 249.6, 204.35, 253.95, 194.65, 259.05, 185.35, 264.95, 176.8, 272, 169.35, 280.3, 163.7, 290.15, 160.65, 301.3, 160.5, 312.95, 162.85, 324.4, 167.1, 335.25, 172.55, 345.45, 178.85, 355.05, 185.95, 364, 194.3, 371.5, 203.4, 378.45, 213.1, 384.6, 223.35, 389.85, 234.1, 394.2, 245.15, 397.6, 256.5, 400.1, 268, 401.65, 279.6, 402.4, 291.15, 402.4, 302.7, 401.7, 314.15, 400.4, 325.55, 398.55, 336.8, 396.2, 347.9, 393.4, 358.9, 390.25, 369.75, 386.75, 380.5, 382.95, 391.2, 378.85, 401.8, 374.45, 412.3, 369.8, 422.65, 365, 432.9, 360, 443.05, 354.8, 453.1, 349.75, 462.7, 344.3, 471.9, 338, 480.35, 330.65, 487.9, 322.2, 494.1, 312.65, 498.7, 302.1, 501.5, 290.85, 502.5, 279.25, 501.9, 267.65, 500.05, 256.25, 497.1, 245.1, 493.35, 234.25, 488.95, 223.7, 483.55, 213.75, 477.7, 204.2, 471.8, 194.7, 465.85, 185.25, 459.8, 175.75, 453.6, 166.3, 447.2, 157.45, 440.75, 148.95, 434.1, 140.6, 427.2, 132.5, 419.95, 124.7, 412.05, 117.3, 403.4, 110.95, 393.4, 107, 382.75, 110.75, 377.1, 122, 374.8, 133.95, 373.95, 145.7, 373.8, 157.3, 374.2, 168.8, 374.45, 180, 375.85, 190.95, 379.65, 201.6, 386.45, 211, 396, 218.1, 407.15, 222.55, 418.8, 224.9, 430.6, 225.75, 442.25, 225.55, 453.85, 224.6, 465.25, 223.05, 476.55, 221.05, 487.65, 218.5, 497.25, 213.4, 505.65, 205.65, 511.3, 195.15, 513.15, 183, 512, 170.65, 508.85, 158.8, 504.5, 147.55, 499.35, 136.8, 493.7, 126.45, 487.6, 116.45, 481.2, 106.7, 474.6, 97.2, 467.75, 87.9, 460.75, 78.8, 453.65, 69.85, 446.4, 61, 438.8, 52.65, 431.3, 44.65, 423.95, 36.6, 416.8, 28.4, 409.8, 20.1, 402.95, 11.6, 396.3, 2.9, 389.95, -5.95, 383.8, -15.05, 378.05, -24.4, 372.65, -34, 367.8, -43.9, 363.6, -54.15, 360.2, -64.7, 357.8, -75.6, 356.75, -86.8, 357.35, -98.05, 359.9, -109.1, 364.45, -119.5};
        double[] _path2Points =
            {604.95, 191.8, 614.05, 194.1, 623.15, 196.6, 632.2, 199.25, 641.25, 202.1, 650.2, 205.1, 659.05, 208.35, 667.85, 211.85, 676.55, 215.6, 685.15, 219.7, 693.55, 224.15, 701.75, 229, 709.65, 234.4, 717.2, 240.35, 724.25, 247, 730.6, 254.4, 735.95, 262.7, 740, 271.75, 742.45, 281.45, 743.2, 291.55, 742.2, 301.65, 739.8, 311.5, 736.25, 320.95, 731.85, 330, 726.75, 338.65, 721.15, 346.9, 715, 354.65, 708.75, 362.05, 702.4, 369.25, 695.95, 376.35, 689.35, 383.35, 682.6, 390.2, 675.65, 396.95, 668.6, 403.5, 661.35, 409.9, 653.9, 416.1, 646.3, 422.15, 638.55, 427.95, 630.55, 433.5, 622.4, 438.8, 614, 443.8, 605.45, 448.5, 596.65, 452.85, 587.7, 456.8, 578.5, 460.4, 569.15, 463.55, 559.65, 466.25, 550, 468.45, 540.2, 470.15, 530.35, 471.3, 520.45, 471.9, 510.5, 471.95, 500.55, 471.5, 490.65, 470.45, 480.85, 468.9, 471.1, 466.9, 461.5, 464.35, 452, 461.4, 442.9, 457.55, 434.5, 452.55, 426.35, 446.9, 418.65, 440.6, 411.45, 433.75, 404.75, 426.35, 398.7, 418.4, 393.25, 409.95, 388.5, 401.15, 384.35, 392.05, 380.85, 382.65, 377.95, 373.05, 375.6, 363.35, 373.8, 353.55, 372.45, 343.7, 371.5, 333.8, 370.9, 324.3, 370.55, 314.95, 370.4, 305.65, 370.6, 296.25, 371.3, 286.85, 372.6, 277.55, 375.05, 268.45, 379.65, 260.15, 388.15, 255.55, 398.15, 257.7, 406.75, 263, 414.15, 268.6, 422.05, 273.65, 430.6, 277.15, 439.75, 275.15, 443.05, 264.2, 442.35, 253, 440.5, 242.55, 438.1, 232.45, 435.4, 222.6, 432.45, 212.95, 429.3, 203.4, 426.05, 194, 422.4, 184.75, 418.7, 175.6, 415.25, 166.35, 412.1, 156.95, 409.2, 147.45, 406.65, 137.85, 404.35, 128.15, 402.4, 118.4, 400.75, 108.55, 399.4, 98.65, 398.4, 88.75, 397.7, 78.75, 397.35, 68.75, 397.3, 58.75, 397.55, 48.75, 398.15, 38.75, 399, 28.8, 400.2, 18.85, 401.65, 8.95, 403.4, -0.9, 405.4, -10.7, 407.65, -20.4, 410.15, -30.05, 412.95, -39.65, 415.9, -49.2, 419.1, -58.6, 422.55, -68, 426.15, -77.25, 429.95, -86.45, 433.95, -95.55, 438.1, -104.55, 442.45, -113.5};

    

        public StartEffect()
        {

        }

        public override void Init(int height, int width)
        {
            this._emitter2 = new Particle();
            this._emitter1 = new Particle();
            // Created before base.Init at half the given size; _particleHolder stretches it to
            // full size, so each bitmap pixel covers about two by two screen pixels.
            this._bmd = new WriteableBitmap(width / 2, height / 2);
            this._particles = new List<BParticle>();

            base.Init(height, width);

            // Added before _particleHolder, so the particles are drawn on top of the background.
            _background = new Image();
            _background.Source = new BitmapImage(new Uri("Assets/tausta.jpg", UriKind.RelativeOrAbsolute));
            _background.Opacity = 0;
            this.drawPanel.Children.Add(_background);

            _particleHolder = new Image();
            _particleHolder.Effect = new BlurEffect(){Radius =3};
            _particleHolder.Source = _bmd;
            _particleHolder.Height = height;
            _particleHolder.Width = width;
            _particleHolder.Opacity = 0;
            this.drawPanel.Children.Add(_particleHolder);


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
    /// Particle state for StartEffect; intensity starts at 255 and acts as a remaining-lifetime
    /// counter.
    /// </summary>
    public class BParticle
    {
        public double X;
        public double Y;
        public double Z;

        public double Dx, Dy, Dz;
        public int color;
        public int intensity = 0xff;
    }
}
