/*
 * Tests how the sound control derives its power from the music position and plays registered sound
 * effects, and how a Card chooses between its front and back images from its projection's
 * rotations.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Project_7.Demo_Engine;
using Project_7.Demo_Engine_Interfaces;
using Project_7.ModelItems;
using Xunit;

namespace Project_7.Tests
{
    public class SoundControlAndCardTests
    {
        [Fact]
        public void SoundControl_ReadsPowerByWholeSecondAndPlaysOnlyKnownSounds()
        {
            MediaElement music = DemoTests.StartApp();
            ISoundControl sound = ESingleton.Instance.SoundControl;

            // 30.4 s is read as second 30, which gives power 1. At 0.5 s the power is 0.
            music.Position = TimeSpan.FromMilliseconds(30400);
            Assert.Equal(1, sound.Power);
            music.Position = TimeSpan.FromMilliseconds(500);
            Assert.Equal(0, sound.Power);

            MediaElement effect = new MediaElement { Source = new Uri("Assets/bgmusic.mp3", UriKind.Relative) };
            sound.AddSoundEffect("effect", effect);
            sound.PlaySoundEffect("effect");
            // The short sleep lets playback start, so the effect's position has moved past zero.
            Thread.Sleep(20);
            Assert.True(effect.Position > TimeSpan.Zero);
            // An unregistered name must not throw, because any exception fails the test.
            sound.PlaySoundEffect("unknown");
        }

        [Fact]
        public void Card_ShowsItsBackOnlyWhenTurnedOverOnOneAxis()
        {
            Image front = new Image();
            Image back = new Image();
            PlaneProjection turn = new PlaneProjection();
            Card card = new Card(front, back) { Projection = turn };

            // The back shows when exactly one of RotationX or RotationY is 180. When both or
            // neither are 180, the front shows.
            turn.RotationX = 180;
            card.DefineVisibleBG();
            Assert.Equal(Visibility.Collapsed, front.Visibility);
            Assert.Equal(Visibility.Visible, back.Visibility);

            turn.RotationY = 180;
            card.DefineVisibleBG();
            Assert.Equal(Visibility.Visible, front.Visibility);
            Assert.Equal(Visibility.Collapsed, back.Visibility);

            turn.RotationX = 0;
            card.DefineVisibleBG();
            Assert.Equal(Visibility.Collapsed, front.Visibility);

            turn.RotationY = 0;
            card.DefineVisibleBG();
            Assert.Equal(Visibility.Visible, front.Visibility);
            Assert.Equal(Visibility.Collapsed, back.Visibility);
        }
    }
}
