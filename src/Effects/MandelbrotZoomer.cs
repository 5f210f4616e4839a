/*
 * Renders a zoom into the Mandelbrot set as a series of bitmaps, one per Tick, each computed at a
 * quarter of the panel size in each dimension and scaled back up. Init sets the view to real range
 * -2..1 with the imaginary range matched to the panel's aspect ratio, and builds the colour maps.
 * Tick narrows the view toward a small fixed target window and stores each frame. After the last
 * step, Tick stops computing and plays the stored frames back and forth. The drawing flag keeps a
 * Tick from starting while another is still building a frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Controls;

namespace Project_7.Effects
{
    public class MandelbrotZoomer: Project_7.Effects.Effect
    {
        private double minRe = -2;
        private double maxRe = 1;
        private double minIm = -1.2;
        private double maxIm;

        private int maxIterations = 80;
        private DispatcherTimer timer;

        private const string _id = "Mandelbrot";

        private int width;
        private int height;
        /// <summary>
        /// scaleFactor divides the bitmap size and is also the ScaleTransform factor in DrawMandel.
        /// steps is the index at which computing stops and playback begins.
        /// </summary>
        int scaleFactor = 4;
        int steps = 250;
        private List<Color> colormap;
        List<Color> colormap2;
        Point lastmousepos;
        bool zooming = false;
        Rectangle zoomRect;
        /// <summary>
        /// Target view window; every computed frame moves each bound of the view part of the way
        /// toward these values.
        /// </summary>
        double finalMinRe = -0.660173957224069;
        double finalMaxRe = -0.660173957218615;
        double finalMinIm = 0.4141123087100665;
        double finalMaxIm = 0.4141123087155205;

        List<Image> images;
        int imgNr = 0;
        double rotation;
        bool allStepsDrawn = false;

        double minreStep;
        double minImStep;
        double maxreStep;
        double maxImStep;

        bool direction = false;
        bool drawing = false;

        public MandelbrotZoomer()
        {
            this.timeToLive = 0;
            this.totaltime = 0;
        }

        public override void Init(int height, int width)
        {
            base.Init(height, width);
            zoomRect = new Rectangle();
            // Integer division gives the reduced bitmap size; for example, an 800x600 panel gives
            // 200x150 pixels per frame.
            this.width = width / scaleFactor;
            this.height = height / scaleFactor;
            colormap2 = new List<Color>();
            // The imaginary extent is the real extent times height/width, so pixels stay square.
            // For 600/800 this gives maxIm = -1.2 + 3*0.75 = 1.05.
            maxIm = minIm + (maxRe - minRe) * height / width;

            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = new TimeSpan(0, 0, 0, 0, 75);

            colormap = new List<Color>();
            // add is the colour step per index: with 80 iterations it is 255/(81/2) = 255/40 = 6.
            // Green ramps up over the first 40 entries, then red and blue ramp together while
            // green holds at 240.
            int add = 255 / ((maxIterations + 1) / 2);
            int addGreen = 0;
            int add2 = 0;
            // The fixed seed gives colormap2 the same random palette on each run.
            Random rnd = new Random(129578257);
            // Both maps get maxIterations + 1 entries because DrawMandel indexes them with an
            // escape count from 1 to maxIterations.
            for (int i = 0; i < maxIterations + 1; i++)
            {
                colormap2.Add(Color.FromArgb(255, (byte)rnd.Next(0, 255), (byte)rnd.Next(0, 255), (byte)rnd.Next(0, 255)));
                if (i < maxIterations / 2)
                {
                    colormap.Add(Color.FromArgb(255, (byte)add2, (byte)addGreen, (byte)add2));

                    addGreen += add;
                    if (addGreen > 255)
                        addGreen = 255;
                }
                else
                {
                    colormap.Add(Color.FromArgb(255, (byte)add2, (byte)addGreen, (byte)add2));
                    
                    add2 += add;
                    if (add2 > 255)
                        add2 = 255;
                }
            }

            minreStep = (minRe - finalMinRe) / steps;
            minImStep = (minIm - finalMinIm) / steps;
            maxreStep = (maxRe - finalMaxRe) / steps;
            maxImStep = (maxIm - finalMaxIm) / steps;

            images = new List<Image>();
        }

        public override void Tick(double delta)
        {
            if (!drawing)
            {
                drawing = true;
                drawPanel.Children.Clear();

                if (!allStepsDrawn)
                {
                    // The remaining distance to each target is divided by the frames left plus
                    // one. On the first frame (imgNr 0, steps 250) this is 251.
                    minreStep = (minRe - finalMinRe) / (steps-imgNr+1);
                    minImStep = (minIm - finalMinIm) / (steps - imgNr + 1);
                    maxreStep = (maxRe - finalMaxRe) / (steps - imgNr + 1);
                    maxImStep = (maxIm - finalMaxIm) / (steps - imgNr + 1);

                    // The frame is rendered before the bounds move, so the first stored frame
                    // shows the full starting view.
                    Image img = DrawMandel(false);
                    // Each bound moves ln(n)/n of its remaining distance, where n is frames left
                    // plus one. n = 251 gives about 5.5/251, roughly 2.2%, and at imgNr = steps n
                    // is 1, so ln(1) = 0 and the view stops moving.
                    double lnimgNr = Math.Log(steps - imgNr + 1);
                    double minReleft = minRe - lnimgNr * minreStep;
                    double maxReleft = maxRe - lnimgNr * maxreStep;
                    double minImleft = minIm - lnimgNr * minImStep;
                    double maxImleft = maxIm - lnimgNr * maxImStep;

                    minRe = minReleft;
                    maxRe = maxReleft;
                    minIm = minImleft;
                    maxIm = maxImleft;

                    drawPanel.Children.Add(img);
                    
                    images.Add(img);
                    // At imgNr = steps the decrement and increment cancel, so imgNr stays at steps
                    // while images holds steps + 1 frames.
                    if (imgNr >= steps)
                    {
                        allStepsDrawn = true;
                        imgNr--;
                    }
                    imgNr++;
                }
                else
                {
                    // Playback treats imgNr as a 1-based index into images. It walks down to
                    // images[0], turns at imgNr 0, climbs to the last frame and turns again when
                    // imgNr equals images.Count.
                    if (imgNr == 0)
                    {
                        imgNr++;
                        direction = true;
                    }
                    if (imgNr == images.Count)
                    {
                        direction = false;
                    }

                    Image image = images[imgNr - 1];
                    drawPanel.Children.Add(image);
                    if (direction)
                    {
                        imgNr = imgNr + 1;
                    }
                    else
                    {
                        imgNr--;
                    }
                }
                drawing = false;
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            
        }

        private Image DrawMandel(bool drawOnScreen)
        {
            drawPanel.Children.Clear();
            
            double cre;
            double cim;
            // re and im are the distance between neighbouring pixels, so x = 0 maps to minRe and x
            // = width - 1 to maxRe.
            double re = (maxRe - minRe) / (width - 1);
            double im = (maxIm - minIm) / (height - 1);

            WriteableBitmap bitmap = new WriteableBitmap(width, height);

            for (int y = 0; y < bitmap.PixelHeight; y++)
            {
                cim = minIm + y * im;
                for (int x = 0; x < bitmap.PixelWidth; x++)
                {
                    cre = minRe + x * re;
                    
                    double z0re = cre;
                    double z0im = cim;
                    int keer = 0;
                    // Escape-time iteration of z = z*z + c starting from z = c. keer ends as the
                    // 1-based iteration at which |z|^2 first exceeds 4, or maxIterations if it
                    // never does.
                    for (int i1 = 0; i1 < maxIterations; i1++)
                    {
                        keer = i1 + 1;
                        double rez1 = (z0re * z0re);
                        double imz1 = (z0im * z0im);
                        if ((rez1 + imz1) > 4)
                            break;
                        // z0im is updated first, so it uses the old z0re. z0re then uses the
                        // squares saved in rez1 and imz1 before the update.
                        z0im = 2 * z0re * z0im + cim;
                        z0re = rez1 - imz1 + cre;
                    }
                    Color kleur;
                    if (allStepsDrawn)
                        kleur = colormap2[keer];
                    else
                        kleur = colormap[keer];
                    

                    // Packs the colour as a 32-bit ARGB int with alpha in the top byte. Pixels is
                    // stored row by row, so (x, y) sits at y * width + x.
                    int col = kleur.B;
                    col += kleur.G << 8;
                    col += kleur.R << 16;
                    col += kleur.A << 24;
                    bitmap.Pixels[y * width + x] = col;
                }
            }
            // The ScaleTransform enlarges the reduced bitmap by scaleFactor so it covers the panel
            // again.
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = scaleFactor;
            scale.ScaleY = scaleFactor;
            Image image = new Image();
            image.Source = bitmap;
            image.RenderTransform = scale;
            if(drawOnScreen)
                drawPanel.Children.Add(image);

            return image;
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
                return MandelbrotZoomer._id;
            }
        }
    }
}
