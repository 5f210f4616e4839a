/*
 * Turns a compiled pixel shader into an effect that an element can carry. Each property's changed
 * callback copies its new value into the shader register it was registered with. The constructor
 * then pushes every current value once, so the shader starts from the defaults: 0 for the
 * constants and no input brush.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
    /// <summary>
    /// Wraps LightStreak.ps: Input is sampler 0, and Scale, Attenuation and Brightthreshold are
    /// constant registers 0, 1 and 2.
    /// </summary>
    public class LightStreak : ShaderEffect
    {
        public static DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(LightStreak), 0);

        public static DependencyProperty ScaleProperty = DependencyProperty.Register(
            "Scale",
            typeof(double),
            typeof(LightStreak),
            new PropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public static DependencyProperty AttenuationProperty = DependencyProperty.Register(
            "Attenuation",
            typeof(double),
            typeof(LightStreak),
            new PropertyMetadata(0.0, PixelShaderConstantCallback(1)));

        public static DependencyProperty BrightthresholdProperty = DependencyProperty.Register(
            "Brightthreshold",
            typeof(double),
            typeof(LightStreak),
            new PropertyMetadata(0.0, PixelShaderConstantCallback(2)));

        public LightStreak()
        {
            // The relative component URI names the .ps resource inside the Project_7 assembly, so
            // this path must match where the build places the shader file.
            this.PixelShader = new PixelShader { UriSource = new Uri(@"/Project_7;component/Shaders/LightStreak.ps", UriKind.Relative) };

            // The registers would stay empty until each property was first set without these
            // calls. A changed callback only runs when a value changes, and the default values
            // never change.
            UpdateShaderValue(InputProperty);
            UpdateShaderValue(ScaleProperty);
            UpdateShaderValue(AttenuationProperty);
            UpdateShaderValue(BrightthresholdProperty);
        }

        /// <summary>
        /// These accessors are virtual, but a subclass that overrides one must still go through
        /// SetValue for the shader to receive the value, because only that path runs the register
        /// callback.
        /// </summary>
        public virtual Brush Input
        {
            get { return (Brush)GetValue(InputProperty); }
            set { SetValue(InputProperty, value); }
        }

        public virtual double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public virtual double Attenuation
        {
            get { return (double)GetValue(AttenuationProperty); }
            set { SetValue(AttenuationProperty, value); }
        }

        public virtual double Brightthreshold
        {
            get { return (double)GetValue(BrightthresholdProperty); }
            set { SetValue(BrightthresholdProperty, value); }
        }
    }
}
