/*
 * Wraps a compiled pixel shader as a ShaderEffect with two numeric inputs. Brightness and Contrast
 * are dependency properties whose changes are pushed into shader constant registers, and the
 * sampled input is bound to sampler register 0.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
    public class ContrastShader : ShaderEffect
    {
        /// <summary>
        /// Sampler register 0. When the effect is applied to an element, the rendered element
        /// normally fills this input.
        /// </summary>
        public static DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(ContrastShader), 0);
        
        /// <summary>
        /// Bound to constant register c0 through PixelShaderConstantCallback; defaults to 0.0.
        /// </summary>
        public static DependencyProperty BrightnessProperty = DependencyProperty.Register(
            "Brightness", 
            typeof(double), 
            typeof(ContrastShader), 
            new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));
        
        /// <summary>
        /// Bound to constant register c1; defaults to 0.0.
        /// </summary>
        public static DependencyProperty ContrastProperty = DependencyProperty.Register(
            "Contrast", 
            typeof(double), 
            typeof(ContrastShader), 
            new PropertyMetadata(0.0, PixelShaderConstantCallback(1)));

        /// <summary>
        /// Initializes a new instance of the ContrastShader class.
        /// </summary>
        public ContrastShader()
        {
            // Pack URI to the compiled shader among this assembly's resources. The file must be
            // built as a resource for the load to succeed.
            var pixelShader = new PixelShader { UriSource = new Uri(@"/Project_7;component/Shaders/Contrast.ps", UriKind.Relative) };

            this.PixelShader = pixelShader;

            // Default values raise no change callbacks, so each property is pushed once here to
            // give the shader its initial register values.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(BrightnessProperty);
            UpdateShaderValue(ContrastProperty);
        }

        public virtual Brush Input
        {
            get
            {
                return (Brush)GetValue(InputProperty);
            }
            set
            {
                SetValue(InputProperty, value);
            }
        }

        public virtual double Brightness
        {
            get
            {
                return (double)GetValue(BrightnessProperty);
            }
            set
            {
                SetValue(BrightnessProperty, value);
            }
        }

        public virtual double Contrast
        {
            get
            {
                return (double)GetValue(ContrastProperty);
            }
            set
            {
                SetValue(ContrastProperty, value);
            }
        }
    }
}
