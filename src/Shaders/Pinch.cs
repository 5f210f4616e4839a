/*
 * Wraps a compiled pinch pixel shader as an effect that can be set on any element. Each setting is
 * a dependency property: the input is sampler 0, and Centerx, Centery, Radius and Amount map to
 * constant registers c0–c3 through PixelShaderConstantCallback. Changing a property therefore
 * updates the GPU constant immediately. All four numbers default to 0, so the shader gets zeros
 * until a caller sets them.
 */
namespace Project_7.Shaders {
    
    
    /// <summary>
    /// Pinch Class
    /// </summary>
    public class Pinch : System.Windows.Media.Effects.ShaderEffect {
        
        /// <summary>
        /// Input Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty InputProperty = System.Windows.Media.Effects.ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(Pinch), 0);
        
        /// <summary>
        /// Centerx Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty CenterxProperty = System.Windows.DependencyProperty.Register("Centerx", typeof(double), typeof(Pinch), new System.Windows.PropertyMetadata(((double)(0D)), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(0)));
        
        /// <summary>
        /// Centery Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty CenteryProperty = System.Windows.DependencyProperty.Register("Centery", typeof(double), typeof(Pinch), new System.Windows.PropertyMetadata(((double)(0D)), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(1)));
        
        /// <summary>
        /// Radius Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty RadiusProperty = System.Windows.DependencyProperty.Register("Radius", typeof(double), typeof(Pinch), new System.Windows.PropertyMetadata(((double)(0D)), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(2)));
        
        /// <summary>
        /// Amount Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty AmountProperty = System.Windows.DependencyProperty.Register("Amount", typeof(double), typeof(Pinch), new System.Windows.PropertyMetadata(((double)(0D)), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(3)));
        
        /// <summary>
        /// Loads the shader bytecode from the Shaders/Pinch.ps resource in the Project_7 assembly.
        /// It then pushes every property's current value to its register. Without these calls, the
        /// defaults would not reach the shader before the first explicit set.
        /// </summary>
        public Pinch() {
            System.Uri u = new System.Uri("/Project_7;component/Shaders/Pinch.ps", System.UriKind.Relative);
            base.PixelShader = new System.Windows.Media.Effects.PixelShader();
            base.PixelShader.UriSource = u;
            this.UpdateShaderValue(InputProperty);
            this.UpdateShaderValue(CenterxProperty);
            this.UpdateShaderValue(CenteryProperty);
            this.UpdateShaderValue(RadiusProperty);
            this.UpdateShaderValue(AmountProperty);
        }
        
        /// <summary>
        /// Gets or sets the Input property. This dependency property 
        /// indicates the input sampler.
        /// </summary>
        public virtual System.Windows.Media.Brush Input {
            // When the effect is assigned to an element and Input is left unset, sampler 0
            // receives the element's own rendered output.
            get {
                return ((System.Windows.Media.Brush)(this.GetValue(InputProperty)));
            }
            set {
                this.SetValue(InputProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Centerx property.
        /// </summary>
        public virtual double Centerx {
            // Setting the value through SetValue fires the callback that writes register c0.
            // Storing it any other way would leave the shader unchanged.
            get {
                return ((double)(this.GetValue(CenterxProperty)));
            }
            set {
                this.SetValue(CenterxProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Centery property.
        /// </summary>
        public virtual double Centery {
            get {
                return ((double)(this.GetValue(CenteryProperty)));
            }
            set {
                this.SetValue(CenteryProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Radius property.
        /// </summary>
        public virtual double Radius {
            // Passed to the shader as-is, including negative values; ParticleEffect drives it
            // between -0.5 and 0.5.
            get {
                return ((double)(this.GetValue(RadiusProperty)));
            }
            set {
                this.SetValue(RadiusProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Amount property.
        /// </summary>
        public virtual double Amount {
            // The default is 0; ParticleEffect sets it to 1 once, during Init.
            get {
                return ((double)(this.GetValue(AmountProperty)));
            }
            set {
                this.SetValue(AmountProperty, value);
            }
        }
    }
}
