// Stands in for the Silverlight runtime: the System.Windows types that src/ calls. It keeps values
// and renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public struct Point
    {
        public Point(double x, double y) : this()
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public sealed class DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(object newValue)
        {
            NewValue = newValue;
        }

        /// <summary>
        /// Only NewValue is carried, whereas Silverlight's arguments also give OldValue and
        /// Property.
        /// </summary>
        public object NewValue { get; private set; }
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        public object DefaultValue { get; private set; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public sealed class DependencyProperty
    {
        internal PropertyMetadata Metadata;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            // Only the metadata is kept and name, propertyType and ownerType are dropped, so
            // SetValue accepts a value of any type, whereas Silverlight rejects a value that does
            // not match propertyType.
            return new DependencyProperty { Metadata = typeMetadata };
        }
    }

    /// <summary>
    /// Keeps a value per property and calls the metadata's callback when a value changes.
    /// </summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            object value;
            return _values.TryGetValue(dp, out value) ? value : dp.Metadata.DefaultValue;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            object old = GetValue(dp);
            _values[dp] = value;
            if (!Equals(old, value) && dp.Metadata.PropertyChangedCallback != null)
            {
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(value));
            }
        }
    }

    public class UIElement : DependencyObject
    {
        internal UIElement Parent;

        public UIElement()
        {
            Opacity = 1;
        }

        /// <summary>
        /// These are plain properties here with no dependency property behind them, so GetValue and
        /// change callbacks do not reach them, whereas Silverlight backs each one with a field such
        /// as OpacityProperty.
        /// </summary>
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; }
        public Effect Effect { get; set; }
        public Projection Projection { get; set; }
        public Transform RenderTransform { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public FrameworkElement()
        {
            Width = double.NaN;
            Height = double.NaN;
            Resources = new ResourceDictionary();
        }

        public event RoutedEventHandler Loaded;

        public double Width { get; set; }
        public double Height { get; set; }
        public string Name { get; set; }
        public ResourceDictionary Resources { get; private set; }

        /// <summary>
        /// Finds an element that this element's XAML named with x:Name.
        /// </summary>
        public object FindName(string name)
        {
            object found;
            return Names.TryGetValue(name, out found) ? found : null;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }
    }

    public class Application
    {
        public static Application Current { get; internal set; }

        public event StartupEventHandler Startup;

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Builds the tree of a XAML page that is embedded in its assembly into the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load((FrameworkElement)component, resourceLocator);
        }

        internal void RaiseStartup()
        {
            if (Startup != null)
            {
                Startup(this, new StartupEventArgs());
            }
        }

        /// <summary>
        /// A relative URI names a file in the application's folder; a missing file fails, as a
        /// missing asset does.
        /// </summary>
        internal static string ResolveFile(Uri uri)
        {
            string path = uri.IsAbsoluteUri ? uri.LocalPath : Path.Combine(AppContext.BaseDirectory, uri.OriginalString.TrimStart('/'));
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The application's folder holds no " + uri.OriginalString, path);
            }
            return path;
        }
    }
}
