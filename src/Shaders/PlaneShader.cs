/*
 * Wraps the pixel shader Planes.ps, loaded from the Project_7 assembly. It exposes an Input
 * sampler in sampler register 0 and three Point constants: Imgsize in register 0, Center in
 * register 1 and Offset in register 2. Each property setter stores a value, and the registered
 * callback copies that value into its constant register. The constructor pushes all four current
 * values once, so the shader starts with the defaults even if no property is ever set.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
    public class PlaneShader : System.Windows.Media.Effects.ShaderEffect
    {
        /// <summary>
        /// Build a shader effect around our pixel shader
        /// </summary>
        public PlaneShader()
        {
            // A relative component URI that refers to the .ps resource compiled into the Project_7
            // assembly.
            Uri uri = new Uri("/Project_7;component/Shaders/Planes.ps", UriKind.Relative);
            PixelShader pixelShader = new PixelShader();
            pixelShader.UriSource = uri;

            this.PixelShader = pixelShader;
            // Without these calls, a register would stay unset until its property first changed.
            // All Point defaults are (0, 0).
            this.UpdateShaderValue(InputProperty);
            this.UpdateShaderValue(ImgsizeProperty);
            this.UpdateShaderValue(CenterProperty);
            this.UpdateShaderValue(OffsetProperty);
        }

        #region DependencyProperty Implementation
        /// <summary>
        /// Identifies the Input dependency property.
        /// </summary>
        public static System.Windows.DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty(
            "Input",
            typeof(PlaneShader),
            0);

        /// <summary>
        /// Identifies the Imgsize dependency property.
        /// </summary>
        public static DependencyProperty ImgsizeProperty =
        DependencyProperty.Register(
            "Imgsize",
            typeof(Point),
            typeof(PlaneShader),
            new PropertyMetadata(
                new Point(),
                ShaderEffect.PixelShaderConstantCallback(0)));

        /// <summary>
        /// Center feeds constant register 1 of Planes.ps.
        /// </summary>
        public static DependencyProperty CenterProperty =
        DependencyProperty.Register(
            "Center",
            typeof(Point),
            typeof(PlaneShader),
            new PropertyMetadata(
                new Point(),
                ShaderEffect.PixelShaderConstantCallback(1)));

        /// <summary>
        /// Offset feeds constant register 2 of Planes.ps.
        /// </summary>
        public static DependencyProperty OffsetProperty =
        DependencyProperty.Register(
            "Offset",
            typeof(Point),
            typeof(PlaneShader),
            new PropertyMetadata(
                new Point(),
                ShaderEffect.PixelShaderConstantCallback(2)));
        #endregion // DependencyProperty Implementation



        #region Properties
        /// <summary>
        /// Gets or sets the Input property.
        /// </summary>
        public virtual System.Windows.Media.Brush Input
        {
            get
            {
                // When the effect is applied to an element, Input is the element's own rendered
                // output unless it is set explicitly.
                return (System.Windows.Media.Brush)GetValue(InputProperty);
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }

        /// <summary>
        /// Sets and gets the Imgsize property.
        /// </summary>
        public virtual Point Imgsize
        {
            get
            {
                return (Point)GetValue(ImgsizeProperty);
            }
            set
            {
                SetValue(ImgsizeProperty, value);
            }
        }
        /// <summary>
        /// Setting Center updates register 1 through the callback registered on CenterProperty.
        /// </summary>
        public virtual Point Center
        {
            get
            {
                return (Point)GetValue(CenterProperty);
            }
            set
            {
                SetValue(CenterProperty, value);
            }
        }

        /// <summary>
        /// Setting Offset updates register 2 through the callback registered on OffsetProperty.
        /// </summary>
        public virtual Point Offset
        {
            get
            {
                return (Point)GetValue(OffsetProperty);
            }
            set
            {
                SetValue(OffsetProperty, value);
            }
        }
        #endregion

    }
}
