using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
    /// <summary>
    /// Mirror.ps takes two samplers: s0 is the rendered element the effect is applied to, and s1 is
    /// the brush set through input2.
    /// </summary>
    public class MirrorShader : ShaderEffect
    {
        // Create a dependency property to act as the input
        // Dependency properties act as the library that XAML and other 
        // consumers understand
        public static DependencyProperty InputProperty =
            ShaderEffect.RegisterPixelShaderSamplerProperty(
                "Input", typeof(MirrorShader), 0);

        /// <summary>
        /// Scale goes to register 0 and Offset to register 1. MirrorEffect keeps Scale within
        /// 0.4..1.0.
        /// </summary>
        public static DependencyProperty ScaleProperty =
            DependencyProperty.Register("Scale", typeof(double), typeof(MirrorShader),
                    new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public static DependencyProperty OffsetProperty =
            DependencyProperty.Register("Offset", typeof(Point), typeof(MirrorShader),
                    new PropertyMetadata(new Point(), PixelShaderConstantCallback(1)));

        /// <summary>
        /// Sampler index 1 must match the second sampler declared in Mirror.ps.
        /// </summary>
        public static DependencyProperty Input2Property =
            ShaderEffect.RegisterPixelShaderSamplerProperty(
                "input2", typeof(MirrorShader), 1);
        
        public MirrorShader()
        {
            //Set the Pixel Shader
            Uri myUri = new Uri("/Project_7;component/Shaders/Mirror.ps", UriKind.Relative);
            this.PixelShader = new PixelShader() { UriSource = myUri };

            //Update each DependencyProperty that's registered with a shader register.  This
            //is needed to ensure the shader gets sent the proper default value.  Otherwise,
            //a DependencyProperty may never get sent to the shader if it is never changed.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(ScaleProperty);
            UpdateShaderValue(OffsetProperty);
            UpdateShaderValue(Input2Property);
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

        public virtual System.Windows.Media.Brush input2
        {
            get
            {
                return ((System.Windows.Media.Brush)(this.GetValue(Input2Property)));
            }
            set
            {
                this.SetValue(Input2Property, value);
            }
        }

        public virtual double Scale
        {
            get
            {
                return ((double)(this.GetValue(ScaleProperty)));
            }
            set
            {
                this.SetValue(ScaleProperty, value);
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

    }
}
