/*
 * Wraps the pixel shader Swirl.ps, with an Input sampler in register 0 and a single double,
 * Factor, in constant register 0. Factor defaults to 0.0. The constructor pushes both values so
 * the shader starts in a defined state.
 */
using System;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Project_7.Shaders
{
    public class SwirlEffect : ShaderEffect
    {
        public SwirlEffect()
        {

            PixelShader = new PixelShader() { UriSource = new Uri("/Project_7;component/Shaders/Swirl.ps", UriKind.Relative) };

            UpdateShaderValue(InputProperty);
            UpdateShaderValue(FactorProperty);
        }

        public static readonly DependencyProperty InputProperty =
                     RegisterPixelShaderSamplerProperty("Input", typeof(SwirlEffect), 0);
        /// <summary>
        /// The default must be written as 0.0, a double; an int literal would not match the
        /// registered double type.
        /// </summary>
        public static readonly DependencyProperty FactorProperty =
            DependencyProperty.Register("Factor", typeof(double), typeof(SwirlEffect),
            new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public System.Windows.Media.Brush Input
        {
            get { return (System.Windows.Media.Brush)GetValue(InputProperty); }
            // SwirlEffect.InputProperty is the same field as InputProperty in the getter.
            set { SetValue(SwirlEffect.InputProperty, value); }
        }
        public double Factor
        {
            get { return (double)GetValue(FactorProperty); }
            set { SetValue(FactorProperty, value); }
        }
    }
}
