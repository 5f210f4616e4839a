/*
 * Wraps the compiled pixel shader Bloom.ps as a ShaderEffect. The constructor loads the shader
 * from the Project_7 assembly's resources and pushes each registered property's default to the
 * shader. Input is bound to sampler register 0, and the four double properties map to constant
 * registers 0 through 3 through PixelShaderConstantCallback, so setting a property updates its
 * shader constant. Each double parameter defaults to 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Project_7.Shaders
{
public class Bloom : ShaderEffect 
{
    public Bloom()
    {
        // Relative component URI: the .ps file must be built into the Project_7 assembly as a
        // resource at Shaders/Bloom.ps.
        Uri pixelShaderUri = new Uri("/Project_7;component/Shaders/Bloom.ps", UriKind.Relative);

        PixelShader = new PixelShader
                                {
                                    UriSource = pixelShaderUri
                                };

        // Update each DependencyProperty that's registered with a shader register.  This
        // is needed to ensure the shader gets sent the proper default value.
        UpdateShaderValue(InputProperty);
        UpdateShaderValue(BloomintensityProperty);
        UpdateShaderValue(BaseintensityProperty);
        UpdateShaderValue(BloomsaturationProperty);
        UpdateShaderValue(BasesaturationProperty);
    }


    /// <summary>
    /// Sampler register 0: the brush the shader samples as its source image.
    /// </summary>
    public virtual Brush Input
    {
        get { return ((Brush)(GetValue(InputProperty))); }
        set { SetValue(InputProperty, value); }
    }

	/// <summary>
    /// DependencyProperty for <see cref="Input"/>.
    /// </summary>
    public static DependencyProperty InputProperty =
        ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(Bloom), 0);

	
	
	/// <summary>
	/// Its value is sent to shader constant register 0; the default is 0.
	/// </summary>
	public virtual Double Bloomintensity
    {
        get { return ((Double)(GetValue(BloomintensityProperty))); }
        set { SetValue(BloomintensityProperty, value); }
    }

	/// <summary>
    /// DependencyProperty for <see cref="Bloomintensity"/>.
    /// </summary>
    public static DependencyProperty BloomintensityProperty =
        DependencyProperty.Register("Bloomintensity", typeof(Double), typeof(Bloom),
                new System.Windows.PropertyMetadata(((Double)(0)), PixelShaderConstantCallback(0)));

	
	
	/// <summary>
	/// Its value is sent to shader constant register 1; the default is 0.
	/// </summary>
	public virtual Double Baseintensity
    {
        get { return ((Double)(GetValue(BaseintensityProperty))); }
        set { SetValue(BaseintensityProperty, value); }
    }

	/// <summary>
    /// DependencyProperty for <see cref="Baseintensity"/>.
    /// </summary>
    public static DependencyProperty BaseintensityProperty =
        DependencyProperty.Register("Baseintensity", typeof(Double), typeof(Bloom),
                new System.Windows.PropertyMetadata(((Double)(0)), PixelShaderConstantCallback(1)));

	
	
	/// <summary>
	/// Its value is sent to shader constant register 2; the default is 0.
	/// </summary>
	public virtual Double Bloomsaturation
    {
        get { return ((Double)(GetValue(BloomsaturationProperty))); }
        set { SetValue(BloomsaturationProperty, value); }
    }

	/// <summary>
    /// DependencyProperty for <see cref="Bloomsaturation"/>.
    /// </summary>
    public static DependencyProperty BloomsaturationProperty =
        DependencyProperty.Register("Bloomsaturation", typeof(Double), typeof(Bloom),
                new System.Windows.PropertyMetadata(((Double)(0)), PixelShaderConstantCallback(2)));

	
	
	/// <summary>
	/// Its value is sent to shader constant register 3; the default is 0.
	/// </summary>
	public virtual Double Basesaturation
    {
        get { return ((Double)(GetValue(BasesaturationProperty))); }
        set { SetValue(BasesaturationProperty, value); }
    }

	/// <summary>
    /// DependencyProperty for <see cref="Basesaturation"/>.
    /// </summary>
    public static DependencyProperty BasesaturationProperty =
        DependencyProperty.Register("Basesaturation", typeof(Double), typeof(Bloom),
                new System.Windows.PropertyMetadata(((Double)(0)), PixelShaderConstantCallback(3)));
}
}
