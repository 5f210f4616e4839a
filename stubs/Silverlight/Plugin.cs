// Stands in for the browser plug-in that hosts a Silverlight application: it starts the
// application, raises Loaded, runs the UI thread's timers, and in place of the renderer prints the
// element tree as text whenever it changes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Silverlight.Host
{
    public static class Plugin
    {
        /// <summary>
        /// Makes the application the current one and raises Startup, then shows its RootVisual by
        /// raising Loaded on the tree, deepest elements first. The timers of an application started
        /// before stop.
        /// </summary>
        public static void Start(Application application)
        {
            DispatcherTimer.Started.Clear();
            Application.Current = application;
            application.RaiseStartup();
            RaiseLoaded(application.RootVisual);
        }

        /// <summary>
        /// Runs the UI thread for the given seconds (below 0: until the process is stopped). Each
        /// started timer ticks at its Interval in real time.
        /// </summary>
        public static void Run(double seconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            string shown = null;
            while (seconds < 0 || clock.Elapsed.TotalSeconds < seconds)
            {
                DateTime now = DateTime.Now;
                bool ticked = shown == null;
                foreach (DispatcherTimer timer in DispatcherTimer.Started.ToArray())
                {
                    if (timer.Due <= now)
                    {
                        timer.Due = now + timer.Interval;
                        timer.RaiseTick();
                        ticked = true;
                    }
                }
                string tree = ticked ? Describe(Application.Current.RootVisual, 0) : shown;
                if (tree != shown)
                {
                    Console.Write("--- {0:0.000} s\n{1}", clock.Elapsed.TotalSeconds, tree);
                    shown = tree;
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Raises Tick once on every started timer, as the UI thread does when they are due.
        /// </summary>
        public static void Tick()
        {
            foreach (DispatcherTimer timer in DispatcherTimer.Started.ToArray())
            {
                timer.RaiseTick();
            }
        }

        private static IEnumerable<UIElement> ChildrenOf(UIElement element)
        {
            if (element is Panel)
            {
                return ((Panel)element).Children.ToArray();
            }
            UserControl control = element as UserControl;
            return control != null && control.Content != null ? new[] { control.Content } : new UIElement[0];
        }

        private static void RaiseLoaded(UIElement element)
        {
            foreach (UIElement child in ChildrenOf(element))
            {
                RaiseLoaded(child);
            }
            ((FrameworkElement)element).RaiseLoaded();
        }

        /// <summary>
        /// One line per element: type, x:Name, Visibility, Opacity, the Effect's and the
        /// Projection's types, and an Image's source.
        /// </summary>
        private static string Describe(UIElement element, int depth)
        {
            StringBuilder line = new StringBuilder(new string(' ', depth * 2));
            line.Append(element.GetType().Name);
            string name = ((FrameworkElement)element).Name;
            if (name != null)
            {
                line.Append(" #").Append(name);
            }
            line.Append(' ').Append(element.Visibility);
            line.Append(" Opacity=").Append(element.Opacity.ToString("0.##", CultureInfo.InvariantCulture));
            if (element.Effect != null)
            {
                line.Append(" Effect=").Append(element.Effect.GetType().Name);
            }
            if (element.Projection != null)
            {
                line.Append(" Projection=").Append(element.Projection.GetType().Name);
            }
            Image image = element as Image;
            if (image != null && image.Source is BitmapImage)
            {
                line.Append(" Source=").Append(((BitmapImage)image.Source).UriSource.OriginalString);
            }
            else if (image != null && image.Source is WriteableBitmap)
            {
                WriteableBitmap bitmap = (WriteableBitmap)image.Source;
                line.Append(" Source=WriteableBitmap ").Append(bitmap.PixelWidth).Append('x').Append(bitmap.PixelHeight);
            }
            line.Append('\n');
            foreach (UIElement child in ChildrenOf(element))
            {
                line.Append(Describe(child, depth + 1));
            }
            return line.ToString();
        }
    }
}
