/*
 * Drives the demo through the stub plug-in. Each test starts the App, or builds a MainPage
 * directly, then sets the bgMusic MediaElement's Position by hand and raises every timer once with
 * Plugin.Tick instead of running Plugin.Run. It then reads the element tree under ESingleton's
 * DrawingCanvas. The stub's Position only grows with real time after Play, so setting it just
 * before a tick fixes the music time that tick sees to within a few milliseconds. The tests share
 * ESingleton and the static timer list, which only Plugin.Start clears.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Project_7;
using Project_7.Demo_Engine;
using Project_7.Shaders;
using Silverlight.Host;
using Xunit;

// The demo keeps its state in ESingleton, one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Project_7.Tests
{
    public class DemoTests
    {
        /// <summary>
        /// Starts the App as the plug-in does and returns MainPage's bgMusic.
        /// </summary>
        internal static MediaElement StartApp()
        {
            // Start clears timers left by an earlier test and raises Startup, which makes a
            // MainPage the RootVisual. It then raises Loaded deepest first, before FindName
            // returns the element that the XAML named bgMusic.
            Plugin.Start(new App());
            return (MediaElement)((MainPage)Application.Current.RootVisual).FindName("bgMusic");
        }

        [Fact]
        public void Start_ShowsTheIntroWhileTheMusicPlaysOnFromOneSecond()
        {
            MediaElement music = StartApp();

            Canvas intro = (Canvas)Assert.Single(ESingleton.Instance.DrawingCanvas.Children);
            Image background = (Image)intro.Children[0];
            Image particleLayer = (Image)intro.Children[1];
            Assert.Equal("Assets/tausta.jpg", ((BitmapImage)background.Source).UriSource.OriginalString);
            TimeSpan position = music.Position;
            // The 1.5 s upper bound allows for the clock time that passes between Play and this
            // read.
            Assert.InRange(position.TotalSeconds, 1, 1.5);
            Thread.Sleep(20);
            // Position can only grow after Play, so a rise over 20 ms shows the music is actually
            // playing.
            Assert.True(music.Position > position);

            // A single tick near one second is expected to fade the background to 0.05 while the
            // particle layer stays at opacity 0 but already holds drawn pixels.
            Plugin.Tick();
            Assert.Equal(0.05, background.Opacity, 6);
            Assert.Equal(0, particleLayer.Opacity);
            Assert.Contains(((WriteableBitmap)particleLayer.Source).Pixels, pixel => pixel != 0);

            music.Position = TimeSpan.FromSeconds(4.5);
            Plugin.Tick();
            Assert.Equal(0.1, particleLayer.Opacity, 6);
        }

        [Fact]
        public async Task PageLoadedBeforeTheMusic_StartsTheDemoWhenTheMusicLoads()
        {
            // MusicLoaded lives in the process-wide ESingleton and can be left true by an earlier
            // test, so it is cleared to act as if the music had not loaded yet.
            ESingleton.Instance.MusicLoaded = false;
            MainPage page = new MainPage();
            MediaElement music = (MediaElement)page.FindName("bgMusic");

            // Loaded is raised on a worker task with a one-second limit, so the test fails rather
            // than hangs if the page's Loaded handler blocks.
            Task pageLoaded = Task.Run(() => page.RaiseLoaded());
            Assert.Same(pageLoaded, await Task.WhenAny(pageLoaded, Task.Delay(1000)));
            Assert.Empty(ESingleton.Instance.DrawingCanvas.Children);

            // Raising Loaded on bgMusic alone is expected to start the demo, with playback from
            // about one second.
            music.RaiseLoaded();
            Assert.Single(ESingleton.Instance.DrawingCanvas.Children);
            Assert.InRange(music.Position.TotalSeconds, 1, 1.5);
        }

        [Fact]
        public void PassingABoundary_StreaksFromTheSceneToTheScheduledOne()
        {
            MediaElement music = StartApp();
            Canvas drawingCanvas = ESingleton.Instance.DrawingCanvas;
            Canvas intro = (Canvas)drawingCanvas.Children[0];

            // At 10.7 s the boundary is not yet reached, so the intro must stay the only child,
            // and 10.75 s passes it.
            music.Position = TimeSpan.FromSeconds(10.7);
            Plugin.Tick();
            Assert.Same(intro, Assert.Single(drawingCanvas.Children));

            music.Position = TimeSpan.FromSeconds(10.75);
            Plugin.Tick();
            // The time the streak began, so the later sleep can be measured from it whatever the
            // assertions in between took.
            DateTime started = DateTime.Now;
            Canvas transition = (Canvas)Assert.Single(drawingCanvas.Children);
            Canvas previous = (Canvas)transition.Children[0];
            Canvas next = (Canvas)transition.Children[1];
            Assert.Same(intro, Assert.Single(previous.Children));
            Canvas plasma = (Canvas)Assert.Single(next.Children);
            // The plasma bitmap is expected at a quarter of 960, which is 240 pixels wide.
            Assert.Equal(960 / 4, ((WriteableBitmap)((Image)plasma.Children[0]).Source).PixelWidth);
            Assert.Equal(Visibility.Visible, previous.Visibility);
            Assert.Equal(Visibility.Collapsed, next.Visibility);
            Assert.True(((LightStreak)previous.Effect).Scale > 0.5);

            Thread.Sleep(2500);
            Plugin.Tick();
            Assert.Equal(Visibility.Collapsed, previous.Visibility);
            Assert.Equal(Visibility.Visible, next.Visibility);
            Assert.True(((LightStreak)next.Effect).Scale < 3);

            // The music passes the PlaneField boundary while the streak still runs.
            music.Position = TimeSpan.FromSeconds(24);
            // Sleeps until 4.9 s after the streak began, with the music already past the
            // PlaneField boundary at 24 s.
            Thread.Sleep(TimeSpan.FromMilliseconds(4900) - (DateTime.Now - started));
            Plugin.Tick();
            Plugin.Tick();
            // After two ticks the streak is expected to have ended and left plasma alone, even
            // though the boundary was already passed.
            Assert.Same(plasma, Assert.Single(drawingCanvas.Children));

            // Only this third tick is expected to act on the passed boundary and wrap plasma in a
            // new transition.
            Plugin.Tick();
            Canvas onward = (Canvas)Assert.Single(drawingCanvas.Children);
            Assert.Same(plasma, Assert.Single(((Canvas)onward.Children[0]).Children));
        }
    }
}
