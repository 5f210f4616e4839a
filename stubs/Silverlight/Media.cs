// Stands in for the Silverlight runtime: the System.Windows.Media types that src/ calls (brushes,
// bitmaps, projections, transforms, shader effects, storyboards, shapes). It keeps values and
// renders nothing; no shader is run.
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors
    {
        public static Color White
        {
            get { return Color.FromArgb(255, 255, 255, 255); }
        }
    }

    public enum Stretch
    {
        Fill,
        Uniform,
        UniformToFill
    }

    public class Brush : DependencyObject
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public sealed class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }

    public class ImageSource : DependencyObject
    {
    }

    public class Projection : DependencyObject
    {
    }

    public sealed class PlaneProjection : Projection
    {
        public double LocalOffsetZ { get; set; }
        public double GlobalOffsetX { get; set; }
        public double GlobalOffsetY { get; set; }
        public double GlobalOffsetZ { get; set; }
        public double RotationX { get; set; }
        public double RotationY { get; set; }
        public double RotationZ { get; set; }
    }

    public class Transform : DependencyObject
    {
    }

    public sealed class ScaleTransform : Transform
    {
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }
    }

    public sealed class TranslateTransform : Transform
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>
    /// Decodes nothing; the file must be in the application's folder.
    /// </summary>
    public sealed class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            Application.ResolveFile(uriSource);
            UriSource = uriSource;
        }

        public Uri UriSource { get; private set; }
    }

    public sealed class WriteableBitmap : ImageSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
            Pixels = new int[pixelWidth * pixelHeight];
        }

        public int PixelWidth { get; private set; }
        public int PixelHeight { get; private set; }

        /// <summary>
        /// Premultiplied ARGB, row by row.
        /// </summary>
        public int[] Pixels { get; private set; }

        public void Invalidate()
        {
        }
    }
}

namespace System.Windows.Media.Effects
{
    public abstract class Effect : DependencyObject
    {
    }

    public sealed class BlurEffect : Effect
    {
        public double Radius { get; set; }
    }

    /// <summary>
    /// Only keeps its UriSource.
    /// </summary>
    public sealed class PixelShader
    {
        public Uri UriSource { get; set; }
    }

    /// <summary>
    /// Records the value last sent to each constant register and each sampler, so that what a
    /// shader would receive can be read back.
    /// </summary>
    public abstract class ShaderEffect : Effect
    {
        private readonly Dictionary<int, object> _constantRegisters = new Dictionary<int, object>();
        private readonly Dictionary<int, object> _samplerRegisters = new Dictionary<int, object>();

        protected PixelShader PixelShader { get; set; }

        public IReadOnlyDictionary<int, object> ConstantRegisters
        {
            get { return _constantRegisters; }
        }

        public IReadOnlyDictionary<int, object> SamplerRegisters
        {
            get { return _samplerRegisters; }
        }

        protected static DependencyProperty RegisterPixelShaderSamplerProperty(string dependencyPropertyName, Type ownerType, int samplerRegisterIndex)
        {
            return DependencyProperty.Register(dependencyPropertyName, typeof(Brush), ownerType,
                new PropertyMetadata(null, (d, e) => ((ShaderEffect)d)._samplerRegisters[samplerRegisterIndex] = e.NewValue));
        }

        protected static PropertyChangedCallback PixelShaderConstantCallback(int floatRegisterIndex)
        {
            return (d, e) => ((ShaderEffect)d)._constantRegisters[floatRegisterIndex] = e.NewValue;
        }

        /// <summary>
        /// Sends the property's current value to its register.
        /// </summary>
        protected void UpdateShaderValue(DependencyProperty dp)
        {
            dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(GetValue(dp)));
        }
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// The storyboards of src/ hold no animations, so there is nothing to run.
    /// </summary>
    public sealed class Storyboard : DependencyObject
    {
        public void Begin()
        {
        }

        public void Stop()
        {
        }
    }
}

namespace System.Windows.Shapes
{
    public sealed class Rectangle : FrameworkElement
    {
    }
}
