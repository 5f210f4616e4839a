// Stands in for the Silverlight runtime: what Application.LoadComponent does with a page's XAML,
// which the project's build embeds in its assembly (see Silverlight.targets).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// The namespaces that XAML element names resolve in; Silverlight.targets uses the same.
        /// </summary>
        private static readonly string[] Namespaces =
        {
            "System.Windows", "System.Windows.Controls", "System.Windows.Media",
            "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Shapes"
        };

        /// <summary>
        /// resourceLocator is "/Assembly;component/Path/Page.xaml".
        /// </summary>
        public static void Load(FrameworkElement component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            Assembly assembly = Assembly.Load(new AssemblyName(parts[0]));
            using (Stream stream = assembly.GetManifestResourceStream(parts[1]))
            {
                if (stream == null)
                {
                    throw new IOException("No XAML resource " + resourceLocator.OriginalString);
                }
                Build(XDocument.Load(stream).Root, component, component);
            }
        }

        /// <summary>
        /// Builds one element: the root element's properties and children go to the component
        /// itself. Names register on the component, and event handlers are its methods.
        /// </summary>
        private static object Build(XElement element, FrameworkElement component, object instance)
        {
            object target = instance ?? Activator.CreateInstance(ResolveType(element.Name.LocalName));
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name == X + "Class")
                {
                    continue;
                }
                if (attribute.Name == X + "Name")
                {
                    component.Names[attribute.Value] = target;
                    if (target is FrameworkElement)
                    {
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                    continue;
                }
                EventInfo handledEvent = type.GetEvent(attribute.Name.LocalName);
                if (handledEvent != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    handledEvent.AddEventHandler(target, Delegate.CreateDelegate(handledEvent.EventHandlerType, component, handler));
                    continue;
                }
                // Attached properties such as Canvas.Left are not handled: GetProperty finds no
                // member by that name and the next line throws, whereas Silverlight sets them.
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                property.SetValue(target, ConvertValue(attribute.Value, property.PropertyType));
            }

            foreach (XElement child in element.Elements())
            {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot >= 0)
                {
                    // A property element such as Image.RenderTransform or UserControl.Resources.
                    PropertyInfo property = type.GetProperty(child.Name.LocalName.Substring(dot + 1));
                    ResourceDictionary resources = property.GetValue(target) as ResourceDictionary;
                    foreach (XElement item in child.Elements())
                    {
                        object value = Build(item, component, null);
                        if (resources != null)
                        {
                            resources.Add((string)item.Attribute(X + "Key") ?? (string)item.Attribute(X + "Name"), value);
                        }
                        else
                        {
                            property.SetValue(target, value);
                        }
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Build(child, component, null));
                }
                else
                {
                    ((UserControl)target).Content = (UIElement)Build(child, component, null);
                }
            }
            return target;
        }

        private static Type ResolveType(string name)
        {
            foreach (string ns in Namespaces)
            {
                // Only the element's local name is looked up, in this stub's assembly and the
                // fixed namespaces, and its XML namespace is ignored. Types mapped through an
                // xmlns prefix, which Silverlight resolves, are therefore not found.
                Type type = typeof(XamlLoader).Assembly.GetType(ns + "." + name);
                if (type != null)
                {
                    return type;
                }
            }
            throw new InvalidOperationException("No element type " + name);
        }

        private static object ConvertValue(string text, Type type)
        {
            if (type == typeof(Uri))
            {
                return new Uri(text, UriKind.RelativeOrAbsolute);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            // Text goes through Convert.ChangeType only, so an attribute that Silverlight
            // converts, such as a colour name for a Brush or a {StaticResource} markup extension,
            // fails here.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
