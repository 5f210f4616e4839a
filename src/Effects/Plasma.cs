/*
 * Draws an animated plasma background into a low-resolution WriteableBitmap that is stretched over
 * the effect's drawPanel. Init must run before Tick: it fixes the bitmap size from the requested
 * size and factor, precomputes two sine-based height fields on a grid eight times wider and taller
 * than the bitmap, and puts the bitmap's Image into drawPanel. Each Tick advances the shared phase
 * `degree`, derives scroll offsets and a zoom from it, rebuilds the 255-entry palette, and colours
 * every bitmap pixel by averaging one sample from each field and looking that average up in the
 * palette. Stop removes the image from the panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Media.Animation;

namespace Project_7.Effects
{
    /// <summary>
    /// Представляет реализацию эффекта Plasma,
    /// создающую располагающуюся на заднем плане картину.
    /// </summary>
    public class Plasma : Effect
	{
        /// <summary>
        /// Constant returned by the Id property.
        /// </summary>
        private const string _id = "Plasma";
		/// <summary>
		/// Bitmap of plasmaWidth by plasmaHeight pixels that Tick writes into; created in Init.
		/// </summary>
		public WriteableBitmap imageEdit;
		/// <summary>
		/// Shows imageEdit at the full requested size; Init adds it to drawPanel and Stop clears it
		/// out.
		/// </summary>
		public Image imageScreen;
		/// <summary>
		/// Palette indexed by the averaged field value in Tick; entries 0 to 254, filled first by
		/// createColor and then recomputed on every Tick.
		/// </summary>
		private Color[] colorBase = new Color[255];
        private PlaneProjection proj = new PlaneProjection();
        private List<Rectangle> tangles = new List<Rectangle>();
        /// <summary>
        /// Stays 1 until the three-argument Init replaces it.
        /// </summary>
        private int scaleFactor = 1;

		/// <summary>
		/// Precomputed fields of (plasmaWidth * 8) by (plasmaHeight * 8) doubles, stored row by
		/// row; Tick reads them through scrolled and scaled coordinates and never writes them.
		/// </summary>
		private double[] plasma1, plasma2;
		/// <summary>
		/// Size of the bitmap in pixels: the requested size divided by the factor given to Init.
		/// </summary>
		private int plasmaWidth, plasmaHeight;
		/// <summary>
		/// Animation phase; Init sets it to 0 and each Tick adds 0.05, and every offset, the zoom
		/// and the palette are derived from it.
		/// </summary>
		private double degree;

        public Plasma()
        {
            // Both values are set on base-class fields; totaltime is read later by Tick for its
            // every-tenth palette shift.
            this.timeToLive = 0;
            this.totaltime = 0;
        }

		/// <summary>
		/// The factor trades resolution for speed: the bitmap gets width / sFactor by height /
		/// sFactor pixels and is stretched back to the full size. Calling it again rebuilds the
		/// fields, the bitmap and the panel contents and resets the phase.
		/// </summary>
		public void Init(int height, int width, int sFactor)
		{
            // Calls the base implementation directly, so this does not loop back through the
            // two-argument override below.
            base.Init(height, width);
			// Integer division truncates: a height of 601 with sFactor 2 gives 300 rows. An
			// sFactor of 0 throws DivideByZeroException here.
			this.plasmaHeight = height / sFactor;
			this.plasmaWidth = width / sFactor;
            // Each Plasma keeps the factor of its own Init. Tick uses it as the upper limit for the
            // zoom factor.
            scaleFactor = sFactor;
			// Each field is 8 times the bitmap size in both directions, so there is room to
			// scroll. Example: 800 by 600 with factor 1 gives 800 * 600 * 64 = 30,720,000 doubles
			// per array.
			this.plasma1 = new double[this.plasmaHeight * this.plasmaWidth * 8 * 8];
			this.plasma2 = new double[this.plasmaHeight * this.plasmaWidth * 8 * 8];

			Random random = new Random(1242423234);

			// Fills the palette before the first Tick; Tick then overwrites every entry.
			this.createColor();

			// Walks every cell of the large grid; x runs across a row of plasmaWidth * 8 cells.
			for (int x = 0; x < this.plasmaWidth * 8; x++)
				for (int y = 0; y < this.plasmaHeight * 8; y++)
				{
					// Row-major index with a row length of plasmaWidth * 8, the same stride Tick
					// uses when reading.
					int index = y * plasmaWidth * 8 + x;
					// The inner product lies in [-1, 1], so the sine lies within about ±0.841 and
					// the value within about 22 to 234.
					plasma1[index] = 128.0f + 126.0f * Math.Sin(Math.Sin(y * Math.PI / 230.0f) * Math.Cos(x * Math.PI / 230.0f));
					// Halving the inner product limits the sine to about ±0.479, so these values
					// lie within about 68 to 188. The averaged pair in Tick therefore lies within
					// about 44 to 211.
					plasma2[index] = 128.0f + 126.0f * Math.Sin(Math.Sin(y * Math.PI / 100.0f) * Math.Cos(x * Math.PI / 160.0f) / 2);
				}

            // Создание экрана и отрисовка.
            this.imageScreen = new Image();
            // The bitmap has the reduced size; the Image below is given the full size.
            this.imageEdit = new WriteableBitmap(this.plasmaWidth, this.plasmaHeight);
            this.imageScreen.Source = this.imageEdit;
            // Fill stretches the low-resolution bitmap to the Image size without keeping aspect,
            // so each bitmap pixel covers about sFactor by sFactor screen pixels.
            this.imageScreen.Stretch = Stretch.Fill;
            this.imageScreen.Width = width;
            this.imageScreen.Height = height;

            // Removes whatever the panel held, so only this effect's image remains.
            this.drawPanel.Children.Clear();
            this.drawPanel.Children.Add(this.imageScreen);

            // Встанавливаем начальный угол поворота.
			this.degree = 0;
		}

        /// <summary>
        /// The default path uses a factor of 1, giving one bitmap pixel per screen pixel and
        /// capping Tick's zoom at 1.
        /// </summary>
        public override void Init(int height, int width)
        {
            this.Init(height, width, 1);
        }

        /// <summary>
        /// Needs Init to have run, since it uses the fields, the bitmap and plasmaWidth; the delta
        /// argument is not used, so the animation advances a fixed step per call.
        /// </summary>
        public override void Tick(double delta)
        {
            // At 0.05 per call, Math.Sin(this.degree) repeats about every 126 Ticks.
            this.degree += 0.05;

			// Row offset into plasma2, also used as a column offset into plasma1; ranges from 10
			// to 330. Example: at degree 0.05, 170 + cos(0.01) * 160 = 329.99, floored to 329.
			int s1 = (int)Math.Floor(170.0f + Math.Cos(this.degree / 5.0f) * 160.0f);
			// Row offset into plasma1 and column offset into plasma2; ranges from 10 to 510. At
			// degree 0.05 it is floor(260 + sin(0.025) * 250) = floor(266.25) = 266.
			int s2 = (int)Math.Floor(260.0f + Math.Sin(this.degree / 2.0f) * 250.0f);
			// Column offset into plasma1; ranges from 0 to 240. At degree 0.05 it is
			// floor(125.998) = 125.
			int s3 = (int)Math.Floor(120.0f + Math.Sin(this.degree) * 120.0f);
			// Local copy for the palette only. The +1 below changes this copy alone, so the
			// offsets, the zoom and the stored phase are not affected.
			double degree = this.degree;
            // When totaltime is a multiple of 10, the palette phase jumps by 1 for this Tick only.
            if (totaltime % 10 == 0)
                degree += 1;
			// Zoom applied to bitmap coordinates before sampling; it ranges from 0.3 to 5.3 and
			// uses the stored phase, not the shifted copy. At degree 0.05 it is sin(0.0167) * 2.5
			// + 2.8, about 2.84, which the cap below brings down to the factor.
			double scalef = Math.Sin(this.degree / 3) * 2.5 + 2.8;

            // The zoom is capped at this Plasma's scaleFactor. With the default Init (factor 1),
            // scalef stays between 0.3 and 1.
            if (scalef > scaleFactor)
                scalef = scaleFactor;

			// Recomputes all 255 entries every Tick, replacing the table from createColor, so the
			// colours cycle with the phase.
			for (int i = 0; i < 255; i++)
			{
				this.colorBase[i].A = 255;
				// Each channel is a sine scaled by 120 around 127, so values stay within 7 to 247
				// and the byte cast does not wrap. Red, blue and green change at different rates
				// along the index and over time.
				this.colorBase[i].R = (byte)(Math.Sin(degree + i * 0.05) * 120 + 127);
				this.colorBase[i].B = (byte)(Math.Cos(degree + i * 0.03) * 120 + 127);
				this.colorBase[i].G = (byte)(Math.Sin(2 * degree + i) * 120 + 127);
			}

			// Each pixel is computed on its own, so the reverse loop order does not change the
			// result.
			for (int x = this.plasmaWidth - 1; x >= 0; x--)
				for (int y = this.plasmaHeight - 1; y >= 0; y--)
				{
					// Sample from plasma1: row y * scalef + s2, column x * scalef + s3, both
					// truncated toward zero, with the large grid's row length as stride. Example
					// with plasmaWidth 100, scalef 1, s2 266, s3 125, x 2, y 3: (3 + 266) * 800 +
					// (2 + 125) = 215,327.
					int index1 = ((int)(y * scalef) + s2) * (this.plasmaWidth * 8) + ((int)(x * scalef) + s3);
					// Sample from plasma2 at a different offset pair (s1 rows, s2 columns), so the
					// two fields drift against each other and the pattern changes shape as well as
					// position.
					int index2 = ((int)(y * scalef) + s1) * (this.plasmaWidth * 8) + ((int)(x * scalef) + s2);
					// Averages the two samples and floors the result to pick a palette entry; by
					// the ranges set in Init the index stays within about 44 to 211.
					Color c = this.colorBase[(int)Math.Floor((plasma1[index1] + plasma2[index2]) / 2.0f)];

                    // Packs the colour into one int in A R G B byte order, the format of
                    // WriteableBitmap.Pixels. Example: R 0x12, G 0x34, B 0x56 gives 0xFF123456.
                    int cn = c.R << 16;
                    cn |= c.G << 8;
                    cn |= c.B;
                    // Forces alpha to 255; unchecked is needed because 0xFF000000 does not fit in
                    // a signed int as a constant.
                    cn |= unchecked((int)0xFF000000);
					// Row-major pixel index with the bitmap's own width as stride, unlike the
					// field indices above.
					this.imageEdit.Pixels[y * this.plasmaWidth + x] = cn;
				}

			// Writing to Pixels alone does not update the screen; Invalidate makes the bitmap
			// redraw with the new values.
			this.imageEdit.Invalidate();
        }

        /// <summary>
        /// Nothing is needed here; the image is placed in Init and frames are drawn by Tick.
        /// </summary>
        public override void Start()
        {
        }

        /// <summary>
        /// Clears the panel only if it exists, so calling Stop without a prior Init does not throw
        /// here. The fields and bitmap are kept, and Init puts an image back into the panel.
        /// </summary>
        public override void Stop()
        {
            if (this.drawPanel != null)
                this.drawPanel.Children.Clear();
        }

        /// <summary>
        /// Returns the fixed name "Plasma".
        /// </summary>
        public override string Id
        {
            get
            {
                return Plasma._id;
            }
        }

        #region Генератор цветов
        /// <summary>
        /// Sets all 255 palette entries to fixed colours with full alpha. The table only matters
        /// until the first Tick, which replaces every entry.
        /// </summary>
        private void createColor()
        {
            // Each entry is written with alpha 255, matching the opaque pixels Tick produces.
            this.colorBase[0] = new Color { A = 255, B = 1, R = 0x00, G = 0x00 };
            this.colorBase[1] = new Color { A = 255, B = 2, R = 0x00, G = 0x00 };
            this.colorBase[2] = new Color { A = 255, B = 4, R = 0x00, G = 0x00 };
            this.colorBase[3] = new Color { A = 255, B = 5, R = 0x01, G = 0x01 };
            this.colorBase[4] = new Color { A = 255, B = 7, R = 0x01, G = 0x01 };
            this.colorBase[5] = new Color { A = 255, B = 8, R = 0x01, G = 0x01 };
            this.colorBase[6] = new Color { A = 255, B = 10, R = 0x01, G = 0x01 };
            this.colorBase[7] = new Color { A = 255, B = 11, R = 0x02, G = 0x02 };
            this.colorBase[8] = new Color { A = 255, B = 12, R = 0x02, G = 0x02 };
            this.colorBase[9] = new Color { A = 255, B = 14, R = 0x02, G = 0x02 };
            this.colorBase[10] = new Color { A = 255, B = 15, R = 0x03, G = 0x03 };
            this.colorBase[11] = new Color { A = 255, B = 17, R = 0x03, G = 0x03 };
            this.colorBase[12] = new Color { A = 255, B = 18, R = 0x03, G = 0x03 };
            this.colorBase[13] = new Color { A = 255, B = 20, R = 0x03, G = 0x03 };
            this.colorBase[14] = new Color { A = 255, B = 21, R = 0x04, G = 0x04 };
            this.colorBase[15] = new Color { A = 255, B = 22, R = 0x04, G = 0x04 };
            this.colorBase[16] = new Color { A = 255, B = 24, R = 0x04, G = 0x04 };
            this.colorBase[17] = new Color { A = 255, B = 25, R = 0x05, G = 0x05 };
            this.colorBase[18] = new Color { A = 255, B = 27, R = 0x05, G = 0x05 };
            this.colorBase[19] = new Color { A = 255, B = 28, R = 0x05, G = 0x05 };
            this.colorBase[20] = new Color { A = 255, B = 30, R = 0x05, G = 0x05 };
            this.colorBase[21] = new Color { A = 255, B = 31, R = 0x06, G = 0x06 };
            this.colorBase[22] = new Color { A = 255, B = 32, R = 0x06, G = 0x06 };
            this.colorBase[23] = new Color { A = 255, B = 34, R = 0x06, G = 0x06 };
            this.colorBase[24] = new Color { A = 255, B = 35, R = 0x07, G = 0x07 };
            this.colorBase[25] = new Color { A = 255, B = 37, R = 0x07, G = 0x07 };
            this.colorBase[26] = new Color { A = 255, B = 38, R = 0x07, G = 0x07 };
            this.colorBase[27] = new Color { A = 255, B = 40, R = 0x07, G = 0x07 };
            this.colorBase[28] = new Color { A = 255, B = 41, R = 0x08, G = 0x08 };
            this.colorBase[29] = new Color { A = 255, B = 42, R = 0x08, G = 0x08 };
            this.colorBase[30] = new Color { A = 255, B = 44, R = 0x08, G = 0x08 };
            this.colorBase[31] = new Color { A = 255, B = 45, R = 0x09, G = 0x09 };
            this.colorBase[32] = new Color { A = 255, B = 47, R = 0x09, G = 0x09 };
            this.colorBase[33] = new Color { A = 255, B = 48, R = 0x09, G = 0x09 };
            this.colorBase[34] = new Color { A = 255, B = 50, R = 0x09, G = 0x09 };
            this.colorBase[35] = new Color { A = 255, B = 51, R = 0x0A, G = 0x0A };
            this.colorBase[36] = new Color { A = 255, B = 53, R = 0x0A, G = 0x0A };
            this.colorBase[37] = new Color { A = 255, B = 54, R = 0x0A, G = 0x0A };
            this.colorBase[38] = new Color { A = 255, B = 55, R = 0x0B, G = 0x0B };
            this.colorBase[39] = new Color { A = 255, B = 57, R = 0x0B, G = 0x0B };
            this.colorBase[40] = new Color { A = 255, B = 58, R = 0x0B, G = 0x0B };
            this.colorBase[41] = new Color { A = 255, B = 60, R = 0x0B, G = 0x0B };
            this.colorBase[42] = new Color { A = 255, B = 61, R = 0x0C, G = 0x0C };
            this.colorBase[43] = new Color { A = 255, B = 63, R = 0x0C, G = 0x0C };
            this.colorBase[44] = new Color { A = 255, B = 64, R = 0x0C, G = 0x0C };
            this.colorBase[45] = new Color { A = 255, B = 65, R = 0x0D, G = 0x0D };
            this.colorBase[46] = new Color { A = 255, B = 67, R = 0x0D, G = 0x0D };
            this.colorBase[47] = new Color { A = 255, B = 68, R = 0x0D, G = 0x0D };
            this.colorBase[48] = new Color { A = 255, B = 70, R = 0x0D, G = 0x0D };
            this.colorBase[49] = new Color { A = 255, B = 71, R = 0x0E, G = 0x0E };
            this.colorBase[50] = new Color { A = 255, B = 73, R = 0x0E, G = 0x0E };
            this.colorBase[51] = new Color { A = 255, B = 74, R = 0x0E, G = 0x0E };
            this.colorBase[52] = new Color { A = 255, B = 75, R = 0x0F, G = 0x0F };
            this.colorBase[53] = new Color { A = 255, B = 77, R = 0x0F, G = 0x0F };
            this.colorBase[54] = new Color { A = 255, B = 78, R = 0x0F, G = 0x0F };
            this.colorBase[55] = new Color { A = 255, B = 80, R = 0x0F, G = 0x0F };
            this.colorBase[56] = new Color { A = 255, B = 81, R = 0x10, G = 0x10 };
            this.colorBase[57] = new Color { A = 255, B = 83, R = 0x10, G = 0x10 };
            this.colorBase[58] = new Color { A = 255, B = 84, R = 0x10, G = 0x10 };
            this.colorBase[59] = new Color { A = 255, B = 85, R = 0x11, G = 0x11 };
            this.colorBase[60] = new Color { A = 255, B = 87, R = 0x11, G = 0x11 };
            this.colorBase[61] = new Color { A = 255, B = 88, R = 0x11, G = 0x11 };
            this.colorBase[62] = new Color { A = 255, B = 90, R = 0x11, G = 0x11 };
            this.colorBase[63] = new Color { A = 255, B = 91, R = 0x12, G = 0x12 };
            this.colorBase[64] = new Color { A = 255, B = 93, R = 0x12, G = 0x12 };
            this.colorBase[65] = new Color { A = 255, B = 94, R = 0x12, G = 0x12 };
            this.colorBase[66] = new Color { A = 255, B = 95, R = 0x13, G = 0x13 };
            this.colorBase[67] = new Color { A = 255, B = 97, R = 0x13, G = 0x13 };
            this.colorBase[68] = new Color { A = 255, B = 98, R = 0x13, G = 0x13 };
            this.colorBase[69] = new Color { A = 255, B = 100, R = 0x13, G = 0x13 };
            this.colorBase[70] = new Color { A = 255, B = 101, R = 0x14, G = 0x14 };
            this.colorBase[71] = new Color { A = 255, B = 103, R = 0x14, G = 0x14 };
            this.colorBase[72] = new Color { A = 255, B = 104, R = 0x14, G = 0x14 };
            this.colorBase[73] = new Color { A = 255, B = 106, R = 0x15, G = 0x15 };
            this.colorBase[74] = new Color { A = 255, B = 101, R = 0x18, G = 0x14 };
            this.colorBase[75] = new Color { A = 255, B = 97, R = 0x1C, G = 0x14 };
            this.colorBase[76] = new Color { A = 255, B = 93, R = 0x20, G = 0x13 };
            this.colorBase[77] = new Color { A = 255, B = 89, R = 0x23, G = 0x13 };
            this.colorBase[78] = new Color { A = 255, B = 85, R = 0x27, G = 0x13 };
            this.colorBase[79] = new Color { A = 255, B = 81, R = 0x2B, G = 0x12 };
            this.colorBase[80] = new Color { A = 255, B = 77, R = 0x2E, G = 0x12 };
            this.colorBase[81] = new Color { A = 255, B = 73, R = 0x32, G = 0x12 };
            this.colorBase[82] = new Color { A = 255, B = 69, R = 0x36, G = 0x11 };
            this.colorBase[83] = new Color { A = 255, B = 65, R = 0x39, G = 0x11 };
            this.colorBase[84] = new Color { A = 255, B = 61, R = 0x3D, G = 0x11 };
            this.colorBase[85] = new Color { A = 255, B = 57, R = 0x41, G = 0x10 };
            this.colorBase[86] = new Color { A = 255, B = 53, R = 0x45, G = 0x10 };
            this.colorBase[87] = new Color { A = 255, B = 49, R = 0x48, G = 0x10 };
            this.colorBase[88] = new Color { A = 255, B = 45, R = 0x4C, G = 0x0F };
            this.colorBase[89] = new Color { A = 255, B = 41, R = 0x50, G = 0x0F };
            this.colorBase[90] = new Color { A = 255, B = 37, R = 0x53, G = 0x0F };
            this.colorBase[91] = new Color { A = 255, B = 33, R = 0x57, G = 0x0E };
            this.colorBase[92] = new Color { A = 255, B = 29, R = 0x5B, G = 0x0E };
            this.colorBase[93] = new Color { A = 255, B = 25, R = 0x5E, G = 0x0E };
            this.colorBase[94] = new Color { A = 255, B = 21, R = 0x62, G = 0x0D };
            this.colorBase[95] = new Color { A = 255, B = 17, R = 0x66, G = 0x0D };
            this.colorBase[96] = new Color { A = 255, B = 13, R = 0x6A, G = 0x0D };
            this.colorBase[97] = new Color { A = 255, B = 13, R = 0x66, G = 0x10 };
            this.colorBase[98] = new Color { A = 255, B = 14, R = 0x62, G = 0x13 };
            this.colorBase[99] = new Color { A = 255, B = 15, R = 0x5E, G = 0x17 };
            this.colorBase[100] = new Color { A = 255, B = 16, R = 0x5A, G = 0x1A };
            this.colorBase[101] = new Color { A = 255, B = 17, R = 0x56, G = 0x1E };
            this.colorBase[102] = new Color { A = 255, B = 17, R = 0x52, G = 0x21 };
            this.colorBase[103] = new Color { A = 255, B = 18, R = 0x4E, G = 0x25 };
            this.colorBase[104] = new Color { A = 255, B = 19, R = 0x4A, G = 0x28 };
            this.colorBase[105] = new Color { A = 255, B = 20, R = 0x46, G = 0x2C };
            this.colorBase[106] = new Color { A = 255, B = 21, R = 0x42, G = 0x2F };
            this.colorBase[107] = new Color { A = 255, B = 21, R = 0x3F, G = 0x33 };
            this.colorBase[108] = new Color { A = 255, B = 22, R = 0x3B, G = 0x36 };
            this.colorBase[109] = new Color { A = 255, B = 23, R = 0x37, G = 0x3A };
            this.colorBase[110] = new Color { A = 255, B = 24, R = 0x33, G = 0x3D };
            this.colorBase[111] = new Color { A = 255, B = 25, R = 0x2F, G = 0x41 };
            this.colorBase[112] = new Color { A = 255, B = 25, R = 0x2B, G = 0x44 };
            this.colorBase[113] = new Color { A = 255, B = 26, R = 0x27, G = 0x48 };
            this.colorBase[114] = new Color { A = 255, B = 27, R = 0x23, G = 0x4B };
            this.colorBase[115] = new Color { A = 255, B = 28, R = 0x1F, G = 0x4F };
            this.colorBase[116] = new Color { A = 255, B = 29, R = 0x1B, G = 0x52 };
            this.colorBase[117] = new Color { A = 255, B = 30, R = 0x18, G = 0x56 };
            this.colorBase[118] = new Color { A = 255, B = 30, R = 0x18, G = 0x56 };
            this.colorBase[119] = new Color { A = 255, B = 30, R = 0x19, G = 0x56 };
            this.colorBase[120] = new Color { A = 255, B = 30, R = 0x1A, G = 0x56 };
            this.colorBase[121] = new Color { A = 255, B = 30, R = 0x1B, G = 0x56 };
            this.colorBase[122] = new Color { A = 255, B = 30, R = 0x1B, G = 0x56 };
            this.colorBase[123] = new Color { A = 255, B = 30, R = 0x1C, G = 0x56 };
            this.colorBase[124] = new Color { A = 255, B = 31, R = 0x1D, G = 0x56 };
            this.colorBase[125] = new Color { A = 255, B = 31, R = 0x1E, G = 0x56 };
            this.colorBase[126] = new Color { A = 255, B = 31, R = 0x1E, G = 0x56 };
            this.colorBase[127] = new Color { A = 255, B = 31, R = 0x1F, G = 0x56 };
            this.colorBase[128] = new Color { A = 255, B = 31, R = 0x20, G = 0x56 };
            this.colorBase[129] = new Color { A = 255, B = 31, R = 0x21, G = 0x57 };
            this.colorBase[130] = new Color { A = 255, B = 31, R = 0x21, G = 0x57 };
            this.colorBase[131] = new Color { A = 255, B = 32, R = 0x22, G = 0x57 };
            this.colorBase[132] = new Color { A = 255, B = 32, R = 0x23, G = 0x57 };
            this.colorBase[133] = new Color { A = 255, B = 32, R = 0x24, G = 0x57 };
            this.colorBase[134] = new Color { A = 255, B = 32, R = 0x24, G = 0x57 };
            this.colorBase[135] = new Color { A = 255, B = 32, R = 0x25, G = 0x57 };
            this.colorBase[136] = new Color { A = 255, B = 32, R = 0x26, G = 0x57 };
            this.colorBase[137] = new Color { A = 255, B = 32, R = 0x27, G = 0x57 };
            this.colorBase[138] = new Color { A = 255, B = 33, R = 0x27, G = 0x57 };
            this.colorBase[139] = new Color { A = 255, B = 33, R = 0x28, G = 0x57 };
            this.colorBase[140] = new Color { A = 255, B = 33, R = 0x29, G = 0x57 };
            this.colorBase[141] = new Color { A = 255, B = 33, R = 0x2A, G = 0x58 };
            this.colorBase[142] = new Color { A = 255, B = 33, R = 0x2A, G = 0x58 };
            this.colorBase[143] = new Color { A = 255, B = 33, R = 0x2B, G = 0x58 };
            this.colorBase[144] = new Color { A = 255, B = 33, R = 0x2C, G = 0x58 };
            this.colorBase[145] = new Color { A = 255, B = 34, R = 0x2D, G = 0x58 };
            this.colorBase[146] = new Color { A = 255, B = 34, R = 0x2D, G = 0x58 };
            this.colorBase[147] = new Color { A = 255, B = 34, R = 0x2E, G = 0x58 };
            this.colorBase[148] = new Color { A = 255, B = 34, R = 0x2F, G = 0x58 };
            this.colorBase[149] = new Color { A = 255, B = 34, R = 0x30, G = 0x58 };
            this.colorBase[150] = new Color { A = 255, B = 34, R = 0x30, G = 0x58 };
            this.colorBase[151] = new Color { A = 255, B = 34, R = 0x31, G = 0x58 };
            this.colorBase[152] = new Color { A = 255, B = 35, R = 0x32, G = 0x58 };
            this.colorBase[153] = new Color { A = 255, B = 35, R = 0x33, G = 0x59 };
            this.colorBase[154] = new Color { A = 255, B = 35, R = 0x33, G = 0x59 };
            this.colorBase[155] = new Color { A = 255, B = 35, R = 0x34, G = 0x59 };
            this.colorBase[156] = new Color { A = 255, B = 35, R = 0x35, G = 0x59 };
            this.colorBase[157] = new Color { A = 255, B = 35, R = 0x36, G = 0x59 };
            this.colorBase[158] = new Color { A = 255, B = 35, R = 0x36, G = 0x59 };
            this.colorBase[159] = new Color { A = 255, B = 36, R = 0x37, G = 0x59 };
            this.colorBase[160] = new Color { A = 255, B = 36, R = 0x38, G = 0x59 };
            this.colorBase[161] = new Color { A = 255, B = 36, R = 0x39, G = 0x59 };
            this.colorBase[162] = new Color { A = 255, B = 36, R = 0x39, G = 0x59 };
            this.colorBase[163] = new Color { A = 255, B = 36, R = 0x3A, G = 0x59 };
            this.colorBase[164] = new Color { A = 255, B = 36, R = 0x3B, G = 0x59 };
            this.colorBase[165] = new Color { A = 255, B = 37, R = 0x3C, G = 0x5A };
            this.colorBase[166] = new Color { A = 255, B = 36, R = 0x3B, G = 0x5B };
            this.colorBase[167] = new Color { A = 255, B = 36, R = 0x3A, G = 0x5D };
            this.colorBase[168] = new Color { A = 255, B = 36, R = 0x39, G = 0x5F };
            this.colorBase[169] = new Color { A = 255, B = 36, R = 0x39, G = 0x61 };
            this.colorBase[170] = new Color { A = 255, B = 36, R = 0x38, G = 0x63 };
            this.colorBase[171] = new Color { A = 255, B = 36, R = 0x37, G = 0x65 };
            this.colorBase[172] = new Color { A = 255, B = 36, R = 0x37, G = 0x66 };
            this.colorBase[173] = new Color { A = 255, B = 36, R = 0x36, G = 0x68 };
            this.colorBase[174] = new Color { A = 255, B = 35, R = 0x35, G = 0x6A };
            this.colorBase[175] = new Color { A = 255, B = 35, R = 0x35, G = 0x6C };
            this.colorBase[176] = new Color { A = 255, B = 35, R = 0x34, G = 0x6E };
            this.colorBase[177] = new Color { A = 255, B = 35, R = 0x33, G = 0x70 };
            this.colorBase[178] = new Color { A = 255, B = 35, R = 0x33, G = 0x72 };
            this.colorBase[179] = new Color { A = 255, B = 35, R = 0x32, G = 0x73 };
            this.colorBase[180] = new Color { A = 255, B = 35, R = 0x31, G = 0x75 };
            this.colorBase[181] = new Color { A = 255, B = 35, R = 0x31, G = 0x77 };
            this.colorBase[182] = new Color { A = 255, B = 34, R = 0x30, G = 0x79 };
            this.colorBase[183] = new Color { A = 255, B = 34, R = 0x2F, G = 0x7B };
            this.colorBase[184] = new Color { A = 255, B = 34, R = 0x2F, G = 0x7D };
            this.colorBase[185] = new Color { A = 255, B = 34, R = 0x2E, G = 0x7F };
            this.colorBase[186] = new Color { A = 255, B = 34, R = 0x2D, G = 0x80 };
            this.colorBase[187] = new Color { A = 255, B = 34, R = 0x2D, G = 0x82 };
            this.colorBase[188] = new Color { A = 255, B = 34, R = 0x2C, G = 0x84 };
            this.colorBase[189] = new Color { A = 255, B = 34, R = 0x2B, G = 0x86 };
            this.colorBase[190] = new Color { A = 255, B = 33, R = 0x2B, G = 0x88 };
            this.colorBase[191] = new Color { A = 255, B = 33, R = 0x2A, G = 0x8A };
            this.colorBase[192] = new Color { A = 255, B = 33, R = 0x29, G = 0x8C };
            this.colorBase[193] = new Color { A = 255, B = 33, R = 0x29, G = 0x8D };
            this.colorBase[194] = new Color { A = 255, B = 33, R = 0x28, G = 0x8F };
            this.colorBase[195] = new Color { A = 255, B = 33, R = 0x27, G = 0x91 };
            this.colorBase[196] = new Color { A = 255, B = 33, R = 0x27, G = 0x93 };
            this.colorBase[197] = new Color { A = 255, B = 33, R = 0x26, G = 0x95 };
            this.colorBase[198] = new Color { A = 255, B = 32, R = 0x25, G = 0x97 };
            this.colorBase[199] = new Color { A = 255, B = 32, R = 0x25, G = 0x99 };
            this.colorBase[200] = new Color { A = 255, B = 32, R = 0x24, G = 0x9A };
            this.colorBase[201] = new Color { A = 255, B = 32, R = 0x23, G = 0x9C };
            this.colorBase[202] = new Color { A = 255, B = 32, R = 0x23, G = 0x9E };
            this.colorBase[203] = new Color { A = 255, B = 32, R = 0x22, G = 0xA0 };
            this.colorBase[204] = new Color { A = 255, B = 32, R = 0x21, G = 0xA2 };
            this.colorBase[205] = new Color { A = 255, B = 32, R = 0x21, G = 0xA4 };
            this.colorBase[206] = new Color { A = 255, B = 31, R = 0x20, G = 0xA6 };
            this.colorBase[207] = new Color { A = 255, B = 31, R = 0x1F, G = 0xA7 };
            this.colorBase[208] = new Color { A = 255, B = 31, R = 0x1F, G = 0xA9 };
            this.colorBase[209] = new Color { A = 255, B = 31, R = 0x1E, G = 0xAB };
            this.colorBase[210] = new Color { A = 255, B = 31, R = 0x1D, G = 0xAD };
            this.colorBase[211] = new Color { A = 255, B = 31, R = 0x1C, G = 0xAF };
            this.colorBase[212] = new Color { A = 255, B = 31, R = 0x1C, G = 0xB1 };
            this.colorBase[213] = new Color { A = 255, B = 31, R = 0x1B, G = 0xB2 };
            this.colorBase[214] = new Color { A = 255, B = 30, R = 0x1A, G = 0xB4 };
            this.colorBase[215] = new Color { A = 255, B = 30, R = 0x1A, G = 0xB6 };
            this.colorBase[216] = new Color { A = 255, B = 30, R = 0x19, G = 0xB8 };
            this.colorBase[217] = new Color { A = 255, B = 30, R = 0x18, G = 0xBA };
            this.colorBase[218] = new Color { A = 255, B = 30, R = 0x18, G = 0xBC };
            this.colorBase[219] = new Color { A = 255, B = 30, R = 0x17, G = 0xBE };
            this.colorBase[220] = new Color { A = 255, B = 30, R = 0x16, G = 0xBF };
            this.colorBase[221] = new Color { A = 255, B = 30, R = 0x16, G = 0xC1 };
            this.colorBase[222] = new Color { A = 255, B = 29, R = 0x15, G = 0xC3 };
            this.colorBase[223] = new Color { A = 255, B = 29, R = 0x14, G = 0xC5 };
            this.colorBase[224] = new Color { A = 255, B = 29, R = 0x14, G = 0xC7 };
            this.colorBase[225] = new Color { A = 255, B = 29, R = 0x13, G = 0xC9 };
            this.colorBase[226] = new Color { A = 255, B = 29, R = 0x12, G = 0xCB };
            this.colorBase[227] = new Color { A = 255, B = 29, R = 0x12, G = 0xCC };
            this.colorBase[228] = new Color { A = 255, B = 29, R = 0x11, G = 0xCE };
            this.colorBase[229] = new Color { A = 255, B = 29, R = 0x10, G = 0xD0 };
            this.colorBase[230] = new Color { A = 255, B = 28, R = 0x10, G = 0xD2 };
            this.colorBase[231] = new Color { A = 255, B = 28, R = 0x0F, G = 0xD4 };
            this.colorBase[232] = new Color { A = 255, B = 28, R = 0x0E, G = 0xD6 };
            this.colorBase[233] = new Color { A = 255, B = 28, R = 0x0E, G = 0xD8 };
            this.colorBase[234] = new Color { A = 255, B = 28, R = 0x0D, G = 0xD9 };
            this.colorBase[235] = new Color { A = 255, B = 28, R = 0x0C, G = 0xDB };
            this.colorBase[236] = new Color { A = 255, B = 28, R = 0x0C, G = 0xDD };
            this.colorBase[237] = new Color { A = 255, B = 28, R = 0x0B, G = 0xDF };
            this.colorBase[238] = new Color { A = 255, B = 27, R = 0x0A, G = 0xE1 };
            this.colorBase[239] = new Color { A = 255, B = 27, R = 0x0A, G = 0xE3 };
            this.colorBase[240] = new Color { A = 255, B = 27, R = 0x09, G = 0xE5 };
            this.colorBase[241] = new Color { A = 255, B = 27, R = 0x08, G = 0xE6 };
            this.colorBase[242] = new Color { A = 255, B = 27, R = 0x08, G = 0xE8 };
            this.colorBase[243] = new Color { A = 255, B = 27, R = 0x07, G = 0xEA };
            this.colorBase[244] = new Color { A = 255, B = 27, R = 0x06, G = 0xEC };
            this.colorBase[245] = new Color { A = 255, B = 27, R = 0x06, G = 0xEE };
            this.colorBase[246] = new Color { A = 255, B = 26, R = 0x05, G = 0xF0 };
            this.colorBase[247] = new Color { A = 255, B = 26, R = 0x04, G = 0xF2 };
            this.colorBase[248] = new Color { A = 255, B = 26, R = 0x04, G = 0xF3 };
            this.colorBase[249] = new Color { A = 255, B = 26, R = 0x03, G = 0xF5 };
            this.colorBase[250] = new Color { A = 255, B = 26, R = 0x02, G = 0xF7 };
            this.colorBase[251] = new Color { A = 255, B = 26, R = 0x02, G = 0xF9 };
            this.colorBase[252] = new Color { A = 255, B = 26, R = 0x01, G = 0xFB };
            this.colorBase[253] = new Color { A = 255, B = 26, R = 0x00, G = 0xFD };
            this.colorBase[254] = new Color { A = 255, B = 0, R = 0x00, G = 0x00 };
        }
        #endregion
	}
}
