using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
    /// <summary>
    /// Wraps the compiled Tunnel.ps. Each registered property pushes its value into a shader
    /// constant register or sampler, whose index must match the HLSL source.
    /// </summary>
    public class TunnelShader : ShaderEffect
    {
        // Create a dependency property to act as the input
        // Dependency properties act as the library that XAML and other 
        // consumers understand
        public static DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty(
                "Input", typeof(TunnelShader), 0);

        /// <summary>
        /// A Point is sent to the shader as a float2.
        /// </summary>
        public static DependencyProperty ImgsizeProperty =
            DependencyProperty.Register("Imgsize", typeof(Point), typeof(TunnelShader),
                    new PropertyMetadata(new Point(), PixelShaderConstantCallback(0)));

        public static DependencyProperty BrightnessProperty =
            DependencyProperty.Register("brightness", typeof(double), typeof(TunnelShader),
                    new PropertyMetadata(0.0, PixelShaderConstantCallback(3)));

        /// <summary>
        /// Center goes to constant register 1, Offset to register 2 and Brightness to register 3.
        /// </summary>
        public static DependencyProperty CenterProperty =
            DependencyProperty.Register("Center", typeof(Point), typeof(TunnelShader),
                    new PropertyMetadata(new Point(), PixelShaderConstantCallback(1)));

        public static DependencyProperty OffsetProperty =
            DependencyProperty.Register("Offset", typeof(Point), typeof(TunnelShader),
                    new PropertyMetadata(new Point(), PixelShaderConstantCallback(2)));



        public TunnelShader()
        {
            //Set the Pixel Shader
            Uri myUri = new Uri("/Project_7;component/Shaders/Tunnel.ps", UriKind.Relative);
            // Pack URI into this assembly, so Tunnel.ps must be built as a resource of Project_7.
            this.PixelShader = new PixelShader() { UriSource = myUri };

            //Update each DependencyProperty that's registered with a shader register.  This
            //is needed to ensure the shader gets sent the proper default value.  Otherwise,
            //a DependencyProperty may never get sent to the shader if it is never changed.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(ImgsizeProperty);
            UpdateShaderValue(CenterProperty);
            UpdateShaderValue(OffsetProperty);
            UpdateShaderValue(BrightnessProperty);
        }

        // Brush implementation of the Input property, 
        // called by xaml
        public virtual System.Windows.Media.Brush Input
        {
            get
            {
                return ((System.Windows.Media.Brush)(this.GetValue(InputProperty)));
            }
            set
            {
                this.SetValue(InputProperty, value);
            }
        }

        public virtual Point Imgsize
        {
            get
            {
                return ((Point)(this.GetValue(ImgsizeProperty)));
            }
            set
            {
                this.SetValue(ImgsizeProperty, value);
            }
        }

        public virtual Point Center
        {
            get
            {
                return ((Point)(this.GetValue(CenterProperty)));
            }
            set
            {
                this.SetValue(CenterProperty, value);
            }
        }

        public virtual Point Offset
        {
            get
            {
                return ((Point)(this.GetValue(OffsetProperty)));
            }
            set
            {
                this.SetValue(OffsetProperty, value);
            }
        }

        public virtual double Brightness
        {
            get
            {
                return ((double)(this.GetValue(BrightnessProperty)));
            }
            set
            {
                this.SetValue(BrightnessProperty, value);
            }
        }

    }
}
