namespace Project_7.Shaders {
    
    
    /// <summary>
    /// BumpShader Class
    /// </summary>
    public class BumpShader : System.Windows.Media.Effects.ShaderEffect {
        
        /// <summary>
        /// Input Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty InputProperty = System.Windows.Media.Effects.ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(BumpShader), 0);
        
        /// <summary>
        /// Input2 Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty Input2Property = System.Windows.Media.Effects.ShaderEffect.RegisterPixelShaderSamplerProperty("bumpMap", typeof(BumpShader), 1);
        
        /// <summary>
        /// Orig Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty OrigProperty = System.Windows.Media.Effects.ShaderEffect.RegisterPixelShaderSamplerProperty("orig", typeof(BumpShader), 2);
        
        /// <summary>
        /// Center Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty CenterProperty = System.Windows.DependencyProperty.Register("Center", typeof(System.Windows.Point), typeof(BumpShader), new System.Windows.PropertyMetadata(new System.Windows.Point(0D, 0D), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(1)));
        
        /// <summary>
        /// Light Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty LightProperty = System.Windows.DependencyProperty.Register("Light", typeof(System.Windows.Point), typeof(BumpShader), new System.Windows.PropertyMetadata(new System.Windows.Point(0D, 0D), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(2)));
        
        /// <summary>
        /// Scale Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty ScaleProperty = System.Windows.DependencyProperty.Register("Scale", typeof(double), typeof(BumpShader), new System.Windows.PropertyMetadata(((double)(0D)), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(3)));
        
        /// <summary>
        /// Imgsize Dependency Property
        /// </summary>
        public static System.Windows.DependencyProperty ImgsizeProperty = System.Windows.DependencyProperty.Register("Imgsize", typeof(System.Windows.Point), typeof(BumpShader), new System.Windows.PropertyMetadata(new System.Windows.Point(0D, 0D), System.Windows.Media.Effects.ShaderEffect.PixelShaderConstantCallback(4)));
        
        /// <summary>
        /// Assigns the compiled pixel shader, then pushes property defaults into their registers so
        /// the shader starts from defined values.
        /// </summary>
        public BumpShader() {
            // Pack URI into this assembly's resources; the .ps file must be built into the
            // assembly under exactly this path.
            System.Uri u = new System.Uri("/Project_7;component/Shaders/Bump.ps", System.UriKind.Relative);
            base.PixelShader = new System.Windows.Media.Effects.PixelShader();
            base.PixelShader.UriSource = u;
            this.UpdateShaderValue(InputProperty);
            this.UpdateShaderValue(Input2Property);
            this.UpdateShaderValue(CenterProperty);
            this.UpdateShaderValue(LightProperty);
            this.UpdateShaderValue(ScaleProperty);
            this.UpdateShaderValue(ImgsizeProperty);
        }
        
        /// <summary>
        /// Gets or sets the Original property. This dependency property 
        /// indicates mirror image.
        /// </summary>
        public virtual System.Windows.Media.Brush Original {
            // Backed by the sampler registered under the name "orig". Mirror2Effect sets it to an
            // image brush of the mirror picture.
            get {
                return ((System.Windows.Media.Brush)(this.GetValue(OrigProperty)));
            }
            set {
                this.SetValue(OrigProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Input property. This dependency property 
        /// indicates the input sampler.
        /// </summary>
        public virtual System.Windows.Media.Brush Input {
            // Left unset, the framework fills this sampler with the rendered element the effect is
            // applied to, which in Mirror2Effect is the mirror image.
            get {
                return ((System.Windows.Media.Brush)(this.GetValue(InputProperty)));
            }
            set {
                this.SetValue(InputProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the BumpMap property. This dependency property 
        /// indicates the bump map sampler.
        /// </summary>
        public virtual System.Windows.Media.Brush BumpMap {
            // Reads and writes the sampler registered under the name "bumpMap"; the property name
            // and the registered name differ. Mirror2Effect sets it to the bump map image.
            get {
                return ((System.Windows.Media.Brush)(this.GetValue(Input2Property)));
            }
            set {
                this.SetValue(Input2Property, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Center property.
        /// </summary>
        public virtual System.Windows.Point Center {
            // Constant register c1, passed as a float2. Mirror2Effect sets it to (0.5, 0.5).
            get {
                return ((System.Windows.Point)(this.GetValue(CenterProperty)));
            }
            set {
                this.SetValue(CenterProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Light property.
        /// </summary>
        public virtual System.Windows.Point Light {
            // Constant register c2, passed as a float2. Mirror2Effect moves it every tick within
            // 0.1..0.9 on each axis.
            get {
                return ((System.Windows.Point)(this.GetValue(LightProperty)));
            }
            set {
                this.SetValue(LightProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Scale property.
        /// </summary>
        public virtual double Scale {
            // Constant register c3. Defaults to 0, and Mirror2Effect never sets it, so it stays 0
            // there.
            get {
                return ((double)(this.GetValue(ScaleProperty)));
            }
            set {
                this.SetValue(ScaleProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Imgsize property.
        /// </summary>
        public virtual System.Windows.Point Imgsize {
            // Constant register c4, passed as a float2. Mirror2Effect sets it to (1, 1).
            get {
                return ((System.Windows.Point)(this.GetValue(ImgsizeProperty)));
            }
            set {
                this.SetValue(ImgsizeProperty, value);
            }
        }
    }
}
