// Stands in for the Silverlight runtime: the System.Windows.Controls types that src/ calls. It keeps
// values, enforces the one-parent rule and renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;

namespace System.Windows.Controls
{
    /// <summary>
    /// An element has one parent: adding one that already has a parent throws, and Remove and
    /// Clear free the children.
    /// </summary>
    public sealed class UIElementCollection : IEnumerable<UIElement>
    {
        private readonly List<UIElement> _items = new List<UIElement>();
        private readonly UIElement _owner;

        internal UIElementCollection(UIElement owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public UIElement this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(UIElement element)
        {
            if (element.Parent != null)
            {
                throw new InvalidOperationException("Element is already the child of another element.");
            }
            element.Parent = _owner;
            _items.Add(element);
        }

        public bool Remove(UIElement element)
        {
            if (!_items.Remove(element))
            {
                return false;
            }
            element.Parent = null;
            return true;
        }

        public void Clear()
        {
            foreach (UIElement element in _items)
            {
                element.Parent = null;
            }
            _items.Clear();
        }

        public IEnumerator<UIElement> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }
        public Brush Background { get; set; }
    }

    public class Canvas : Panel
    {
    }

    public class Grid : Panel
    {
    }

    public class UserControl : FrameworkElement
    {
        private UIElement _content;

        public UIElement Content
        {
            get { return _content; }
            set
            {
                if (_content != null)
                {
                    _content.Parent = null;
                }
                _content = value;
                // Setting Content to null throws in this stub, because Parent is assigned on the
                // null value, whereas Silverlight accepts null and leaves the control empty.
                _content.Parent = this;
            }
        }
    }

    public sealed class Image : FrameworkElement
    {
        public Image()
        {
            Stretch = Stretch.Uniform;
        }

        public ImageSource Source { get; set; }
        public Stretch Stretch { get; set; }
    }

    /// <summary>
    /// Plays nothing aloud: Position advances with real time from the Position that was set, once
    /// Play is called on an element whose source was found.
    /// </summary>
    public sealed class MediaElement : FrameworkElement
    {
        private Uri _source;
        private bool _hasMedia;
        private TimeSpan _position;
        private DateTime? _playingSince;

        /// <summary>
        /// Volume starts at 0 here and affects nothing, while Silverlight's MediaElement starts at
        /// 0.5.
        /// </summary>
        public double Volume { get; set; }
        /// <summary>
        /// AutoPlay defaults to false and never starts playback in this stub, whereas in
        /// Silverlight it defaults to true and plays once the media opens.
        /// </summary>
        public bool AutoPlay { get; set; }

        public Uri Source
        {
            get { return _source; }
            set
            {
                // A missing file throws here, whereas Silverlight reports a media that cannot be
                // opened by raising MediaFailed.
                Application.ResolveFile(value);
                _source = value;
                _hasMedia = true;
            }
        }

        public TimeSpan Position
        {
            get { return _playingSince == null ? _position : _position + (DateTime.Now - _playingSince.Value); }
            set
            {
                _position = value;
                if (_playingSince != null)
                {
                    _playingSince = DateTime.Now;
                }
            }
        }

        public void SetSource(Stream stream)
        {
            // The stream is never read and only its being non-null is kept, whereas Silverlight
            // opens the media from it.
            _hasMedia = stream != null;
        }

        public void Play()
        {
            if (_hasMedia && _playingSince == null)
            {
                _playingSince = DateTime.Now;
            }
        }
    }
}
