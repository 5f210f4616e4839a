/*
 * Drives each demo effect through Init and Tick and checks what it leaves behind: shader
 * parameters, projections, panel effects, or the pixels of a WriteableBitmap. Tests whose effect
 * reacts to the music first call DemoTests.StartApp and then set the returned MediaElement's
 * Position to choose the moment in the track. The number passed to Tick is the frame delta.
 * Several expected values are written as the formula the effect should evaluate, so the phase each
 * tick reaches can be read straight from the assertion. Shader values are compared to six decimal
 * places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Project_7.Effects;
using Project_7.Shaders;
using Xunit;

namespace Project_7.Tests
{
    /// <summary>
    /// Each effect is made as DemoEngine.BuildEffects makes it, with the same Init arguments.
    /// </summary>
    public class EffectTests
    {
        /// <summary>
        /// Casts the element to Image and its Source to WriteableBitmap, so any other element
        /// throws InvalidCastException. The particle tests fetch this array once and read it after
        /// later ticks, so they rely on it being the bitmap's live buffer.
        /// </summary>
        internal static int[] PixelsOf(UIElement image)
        {
            return ((WriteableBitmap)((Image)image).Source).Pixels;
        }

        [Fact]
        public void Plasma_WritesNewOpaquePixelsEachTick()
        {
            Plasma plasma = new Plasma();
            plasma.Init(540, 960, 4);

            plasma.Tick(1);
            // Cloned because the second Tick rewrites the same Pixels array, and comparing it with
            // itself would always be equal.
            int[] first = (int[])plasma.imageEdit.Pixels.Clone();
            plasma.Tick(1);

            // The top byte of each 32-bit pixel is alpha. The uint cast makes the shift logical,
            // so an opaque pixel gives exactly 0xFF and not a sign-extended value.
            Assert.True(first.Concat(plasma.imageEdit.Pixels).All(pixel => (uint)pixel >> 24 == 0xFF));
            Assert.NotEqual(first, plasma.imageEdit.Pixels);
        }

        [Fact]
        public void PlaneField_CentreFollowsItsPathPlusThePowerAndTheOffsetScrolls()
        {
            MediaElement music = DemoTests.StartApp();
            PlaneField field = new PlaneField();
            field.Init(540, 960);
            PlaneShader shader = (PlaneShader)field.DrawingPanel.Children[0].Effect;

            // At 30 s the power reads 1, which is the +1 on Y below.
            music.Position = TimeSpan.FromSeconds(30);
            field.Tick(1);
            Assert.Equal(0.5, shader.Center.X, 6);
            // The first tick uses phase zero: sin(0)*0.5+0.5 = 0.5 and cos(0)*0.3+0.5+1 = 1.8.
            Assert.Equal(0.8 + 1, shader.Center.Y, 6);
            field.Tick(1);
            // On the second tick the X phase is 0.05 and the Y phase is 0.035.
            Assert.Equal(Math.Sin(0.05) * 0.5 + 0.5, shader.Center.X, 6);
            Assert.Equal(Math.Cos(0.035) * 0.3 + 0.5 + 1, shader.Center.Y, 6);
            Assert.Equal(0.02, shader.Offset.X, 6);
            Assert.Equal(0.04, shader.Offset.Y, 6);
        }

        [Fact]
        public void MirrorEffect_MovesOffsetAndScaleEachTick()
        {
            MirrorEffect mirror = new MirrorEffect();
            mirror.Init(540, 960);
            MirrorShader shader = (MirrorShader)mirror.DrawingPanel.Children[0].Effect;

            mirror.Tick(1);
            // Unlike PlaneField, the first tick already uses advanced phases (0.01, 0.02, 0.06),
            // and the second doubles them. Offsets stay within 0 to 0.5 and the scale within 0.4
            // to 1.0.
            Assert.Equal(Math.Sin(0.01) * 0.25 + 0.25, shader.Offset.X, 6);
            Assert.Equal(Math.Cos(0.02) * 0.25 + 0.25, shader.Offset.Y, 6);
            Assert.Equal(Math.Sin(0.06) * 0.3 + 0.7, shader.Scale, 6);
            mirror.Tick(1);
            Assert.Equal(Math.Sin(0.02) * 0.25 + 0.25, shader.Offset.X, 6);
            Assert.Equal(Math.Sin(0.12) * 0.3 + 0.7, shader.Scale, 6);
        }

        [Fact]
        public void OtherTunnel_FlashesOnlyInItsWindowsOnceConfirmedThenDecays()
        {
            MediaElement music = DemoTests.StartApp();
            OtherTunnel tunnel = new OtherTunnel();
            tunnel.Init(540, 960);
            ContrastShader flash = (ContrastShader)tunnel.DrawingPanel.Effect;

            // This first visit to 74 s uses a large delta, and it dims to -0.08 instead of
            // flashing.
            music.Position = TimeSpan.FromSeconds(74);
            tunnel.Tick(100);
            Assert.Equal(-0.08, flash.Brightness, 6);

            music.Position = TimeSpan.FromSeconds(78);
            tunnel.Tick(20);
            // At 78 s the brightness sits at its resting value of -0.1.
            Assert.Equal(-0.1, flash.Brightness, 6);

            music.Position = TimeSpan.FromSeconds(74);
            tunnel.Tick(5);
            // Returning to 74 s now gives the full 0.4 flash.
            Assert.Equal(0.4, flash.Brightness, 6);

            music.Position = TimeSpan.FromSeconds(87);
            tunnel.Tick(5);
            // At 87 s there is no new flash, so one tick of 5 lowers 0.4 to 0.32.
            Assert.Equal(0.32, flash.Brightness, 6);
            for (int tick = 0; tick < 6; tick++)
            {
                tunnel.Tick(5);
            }
            // Six more ticks at the same rate would pass below -0.1, but the value stops at the
            // resting -0.1.
            Assert.Equal(-0.1, flash.Brightness, 6);

            music.Position = TimeSpan.FromSeconds(81);
            tunnel.Tick(5);
            Assert.Equal(0.4, flash.Brightness, 6);
        }

        [Fact]
        public void ParticleEffect_PicksAColourEvery70TicksPlotsInItAndPinchesInItsWindow()
        {
            MediaElement music = DemoTests.StartApp();
            ParticleEffect particles = new ParticleEffect();
            particles.Init(540, 960);
            int[] pixels = PixelsOf(particles.DrawingPanel.Children[1]);

            for (int tick = 0; tick < 70; tick++)
            {
                particles.Tick(1);
            }
            // Single() throws unless every lit pixel has the same colour, so this checks that all
            // 70 ticks plotted in white.
            Assert.Equal(unchecked((int)0xFFFFFFFF), pixels.Where(pixel => pixel != 0).Distinct().Single());
            particles.Tick(1);
            // The 71st tick picks the new colour. It must be opaque, and bits 16 to 23 must be
            // 0xFF.
            int colour = pixels.Where(pixel => pixel != 0).Distinct().Single();
            Assert.Equal(0xFFu, (uint)colour >> 24);
            Assert.Equal(0xFF, (colour >> 16) & 0xFF);

            // Pinch is present at 100 s but absent at 90 s and 125 s.
            music.Position = TimeSpan.FromSeconds(90);
            particles.Tick(1);
            Assert.Null(particles.DrawingPanel.Effect);
            music.Position = TimeSpan.FromSeconds(100);
            particles.Tick(1);
            Assert.IsType<Pinch>(particles.DrawingPanel.Effect);
            music.Position = TimeSpan.FromSeconds(125);
            particles.Tick(1);
            Assert.Null(particles.DrawingPanel.Effect);
        }

        [Fact]
        public void Mirror2Effect_MovesTheLightWithin01To09()
        {
            Mirror2Effect mirror = new Mirror2Effect();
            mirror.Init(540, 960);
            BumpShader shader = (BumpShader)mirror.DrawingPanel.Children[0].Effect;

            Point light = shader.Light;
            // The light must move on each of 400 ticks, and both coordinates must stay between 0.1
            // and 0.9.
            for (int tick = 0; tick < 400; tick++)
            {
                mirror.Tick(1);
                Assert.NotEqual(light, shader.Light);
                Assert.InRange(shader.Light.X, 0.1, 0.9);
                Assert.InRange(shader.Light.Y, 0.1, 0.9);
                light = shader.Light;
            }
        }

        [Fact]
        public void PanelTunnel_MovesCentreAndOffsetEachTick()
        {
            PanelTunnel tunnel = new PanelTunnel();
            tunnel.Init(540, 960);
            TunnelShader shader = (TunnelShader)tunnel.DrawingPanel.Children[0].Effect;

            tunnel.Tick(1);
            Assert.Equal(0.5, shader.Center.X, 6);
            // The first tick uses phase zero: sin(0)*0.4+0.5 = 0.5 and cos(0)*0.4+0.5 = 0.9.
            Assert.Equal(0.9, shader.Center.Y, 6);
            tunnel.Tick(1);
            Assert.Equal(Math.Sin(0.02) * 0.4 + 0.5, shader.Center.X, 6);
            Assert.Equal(Math.Cos(0.026) * 0.4 + 0.5, shader.Center.Y, 6);
            Assert.Equal(0.02, shader.Offset.X, 6);
            Assert.Equal(0.04, shader.Offset.Y, 6);
        }

        [Fact]
        public void EndEffect_ProjectsTheImageFromTheFirstTickAndPushesItBackBy2Delta()
        {
            EndEffect end = new EndEffect();
            end.Init(540, 960);
            Image image = (Image)end.DrawingPanel.Children[0];
            Assert.Null(image.Projection);

            // The offset grows by twice the delta: 2*1.5 = 3, then 3 + 2*2 = 7.
            end.Tick(1.5);
            Assert.Equal(3, ((PlaneProjection)image.Projection).LocalOffsetZ, 6);
            end.Tick(2);
            Assert.Equal(7, ((PlaneProjection)image.Projection).LocalOffsetZ, 6);
        }

        [Fact]
        public void BrightnessAndCardTransitions_AreReadyAfterTheLengthAndFreeThePanelsOnStop()
        {
            Effect[] effects = { new BlankEffect(), new EndEffect(), new MirrorEffect(), new PanelTunnel() };
            foreach (Effect effect in effects)
            {
                effect.Init(540, 960);
            }
            Transition[] transitions = { new BrightnessTransition(), new CardTransition() };
            transitions[0].Init(540, 960, effects[0], effects[1]);
            transitions[1].Init(540, 960, effects[2], effects[3]);

            foreach (Transition transition in transitions)
            {
                transition.Tick(1);
                Assert.False(transition.TransitionReady);
            }
            // Sleeps past the transition length plus a 50 ms margin, so the next Tick must report
            // the transition as ready.
            Thread.Sleep(Preferences.transitionLength + TimeSpan.FromMilliseconds(50));
            foreach (Transition transition in transitions)
            {
                transition.Tick(1);
                Assert.True(transition.TransitionReady);
                transition.Stop();
            }
            // WPF refuses to add an element that already has a parent panel, so these Adds succeed
            // only if Stop detached every panel.
            foreach (Effect effect in effects)
            {
                new Canvas().Children.Add(effect.DrawingPanel);
            }
        }

        [Fact]
        public void Cards52_RaisesTheCardJustPast600ThenSinksItTo155Below()
        {
            Cards52 cards = new Cards52();
            // Set before Init, which Cards52 is expected to use.
            cards.plasma = new Plasma();
            cards.plasma.Init(252, 180);
            cards.Init(540, 960);
            PlaneProjection holder = (PlaneProjection)cards.DrawingPanel.Children[0].Projection;

            double highest = holder.GlobalOffsetZ;
            for (int tick = 0; tick < 300; tick++)
            {
                cards.Tick(1);
                highest = Math.Max(highest, holder.GlobalOffsetZ);
            }
            // Over 300 ticks the card's Z offset peaks at exactly 605 and finishes at -155.
            Assert.Equal(605, highest);
            Assert.Equal(-155, holder.GlobalOffsetZ);
        }

        [Fact]
        public void MandelbrotZoomer_StoresAFramePerTickThenPlaysThemBackAndForth()
        {
            MandelbrotZoomer zoomer = new MandelbrotZoomer();
            zoomer.Init(60, 80);

            List<UIElement> frames = new List<UIElement>();
            // Ticks 0 to 250 inclusive give 251 frames, and each tick shows a different single
            // child.
            for (int tick = 0; tick <= 250; tick++)
            {
                zoomer.Tick(1);
                frames.Add(Assert.Single(zoomer.DrawingPanel.Children));
            }
            Assert.Equal(251, frames.Distinct().Count());

            // Playback reverses from frame 249, so frame 250 is not shown twice at the top turn.
            for (int frame = 249; frame >= 0; frame--)
            {
                zoomer.Tick(1);
                Assert.Same(frames[frame], Assert.Single(zoomer.DrawingPanel.Children));
            }
            // Frame 0 ends the backward run and also starts the forward run, so it is shown twice
            // at the bottom turn.
            for (int frame = 0; frame < 3; frame++)
            {
                zoomer.Tick(1);
                Assert.Same(frames[frame], Assert.Single(zoomer.DrawingPanel.Children));
            }
        }
    }
}
