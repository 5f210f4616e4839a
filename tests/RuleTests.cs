/*
 * Checks rules that span several instances or types. It confirms that one Plasma's output is
 * unaffected by another Plasma's Init, counts the particle pixels lit on either side of a morph
 * boundary, and checks that every public static dependency property on each ShaderEffect subclass
 * in the effects assembly reaches a register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Project_7.Assets;
using Project_7.Effects;
using Project_7.Shaders;
using Xunit;

namespace Project_7.Tests
{
    public class RuleTests
    {
        [Fact]
        public void Plasma_KeepsTheZoomCapOfItsOwnInit()
        {
            Plasma scene = new Plasma();
            scene.Init(540, 960, 4);
            Plasma alone = new Plasma();
            alone.Init(540, 960, 4);
            alone.Tick(1);

            // This Init, with different arguments, happens between the scene's Init and its Tick.
            // The scene must still match the untouched copy pixel for pixel.
            Plasma cardsPlasma = new Plasma();
            cardsPlasma.Init(252, 180);
            scene.Tick(1);

            Assert.Equal(alone.imageEdit.Pixels, scene.imageEdit.Pixels);
        }

        [Fact]
        public void ParticleEffect_SpreadsAMorphOverALargerShape()
        {
            DemoTests.StartApp();
            ParticleEffect particles = new ParticleEffect();
            particles.Init(540, 960);
            int[] pixels = EffectTests.PixelsOf(particles.DrawingPanel.Children[1]);

            // Two morphs hold the first face; the third, onto komplex, starts after 70 more units.
            particles.Tick(71);
            particles.Tick(71);
            particles.Tick(70);
            particles.Tick(1);
            particles.Tick(13.99);
            // After 226.99 units, one pixel is lit per three values of hymypaa. This holds only if
            // no two points share a pixel.
            Assert.Equal(ModelData.hymypaa.Length / 3, pixels.Count(pixel => pixel != 0));

            particles.Tick(0.02);
            particles.Tick(0.01);
            // At 227.02 units the lit count matches komplex instead.
            Assert.Equal(ModelData.komplex.Length / 3, pixels.Count(pixel => pixel != 0));
        }

        [Fact]
        public void EachShaderProperty_ReachesARegisterOfItsOwn()
        {
            IEnumerable<Type> shaderTypes = typeof(BumpShader).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(ShaderEffect)));
            foreach (Type type in shaderTypes)
            {
                // Needs a public parameterless constructor on each shader type.
                ShaderEffect shader = (ShaderEffect)Activator.CreateInstance(type);
                List<object> sent = new List<object>();
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    // The cast throws if any public static field is not a DependencyProperty.
                    DependencyProperty property = (DependencyProperty)field.GetValue(null);
                    object current = shader.GetValue(property);
                    // A null default is treated as a sampler input and given a brush. Points and
                    // numbers are built from the field's index, so every value differs, and two
                    // properties sharing a register would lose one of them.
                    object value = current == null ? new ImageBrush() : current is Point ? (object)new Point(sent.Count, 1) : sent.Count + 0.5;
                    shader.SetValue(property, value);
                    sent.Add(value);
                }

                // Constant and sampler registers are pooled, so the check covers whichever kind
                // each property maps to.
                List<object> received = shader.ConstantRegisters.Values.Concat(shader.SamplerRegisters.Values).ToList();
                Assert.All(sent, value => Assert.Contains(value, received));
            }
        }
    }
}
