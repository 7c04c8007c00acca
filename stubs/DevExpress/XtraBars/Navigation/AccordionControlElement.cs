// Stand-in for the DevExpress WinForms suite (not served by any registry): an element of an
// accordion menu: a group that folds out its own elements, or an item; a click on either raises
// its Click and the accordion's ElementClick.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>A group folds out its elements when clicked; an item only raises the click.</summary>
    public enum ElementStyle { Group, Item }

    /// <summary>The parts of an element's header, kept (the stand-in shows the image and then the text).</summary>
    public enum HeaderElementType { Indent, Image, Text, Button }

    public enum HeaderElementAlignment { Default, Far }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType type)
        {
        }

        public HeaderElementInfo(HeaderElementType type, HeaderElementAlignment alignment)
        {
        }
    }

    public class HeaderElementInfoCollection : Collection<HeaderElementInfo>
    {
        public void AddRange(HeaderElementInfo[] infos)
        {
            foreach (var info in infos)
                Add(info);
        }
    }

    /// <summary>How an element looks in each state: the font when set, the fore colour when Options.UseForeColor.</summary>
    public class AccordionElementStateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class AccordionElementImageOptions
    {
        private readonly AccordionControlElement _owner;
        private int _imageIndex = -1;

        internal AccordionElementImageOptions(AccordionControlElement owner)
        {
            _owner = owner;
        }

        /// <summary>The position of the element's image in the accordion's Images, or -1.</summary>
        public int ImageIndex
        {
            get => _imageIndex;
            set
            {
                if (_imageIndex == value)
                    return;
                _imageIndex = value;
                _owner.Changed();
            }
        }
    }

    /// <summary>The elements of an accordion or of a group; a change shows at once.</summary>
    public class AccordionControlElementCollection : ObservableCollection<AccordionControlElement>
    {
        public void AddRange(AccordionControlElement[] elements)
        {
            foreach (var element in elements)
                Add(element);
        }

        /// <summary>The position of the first element the predicate accepts, or -1.</summary>
        public int FindIndex(Predicate<AccordionControlElement> match)
        {
            for (var i = 0; i < Count; i++)
                if (match(this[i]))
                    return i;
            return -1;
        }
    }

    public class AccordionControlElement
    {
        private string _text;
        private Image _image;
        private ElementStyle? _style;
        private bool _expanded;
        private bool _visible = true;
        private AccordionControl _control;

        public AccordionControlElement()
        {
            ImageOptions = new AccordionElementImageOptions(this);
            Elements.CollectionChanged += ElementsChanged;
        }

        public string Name { get; set; }

        public string Text
        {
            get => _text;
            set { _text = value; Changed(); }
        }

        /// <summary>The tooltip of the element.</summary>
        public string Hint { get; set; }

        /// <summary>The image shown before the text; when none, the accordion's image at ImageIndex.</summary>
        public Image Image
        {
            get => _image;
            set { _image = value; Changed(); }
        }

        public AccordionElementImageOptions ImageOptions { get; }

        public int ImageIndex
        {
            get => ImageOptions.ImageIndex;
            set => ImageOptions.ImageIndex = value;
        }

        /// <summary>The style set; until one is set, an element with elements of its own is a group and any other an item.</summary>
        public ElementStyle Style
        {
            get => _style ?? (Elements.Count > 0 ? ElementStyle.Group : ElementStyle.Item);
            set { _style = value; Changed(); }
        }

        /// <summary>Whether a group shows its elements.</summary>
        public bool Expanded
        {
            get => _expanded;
            set { _expanded = value; Changed(); }
        }

        public bool Visible
        {
            get => _visible;
            set { _visible = value; Changed(); }
        }

        public AccordionElementStateAppearances Appearance { get; } = new AccordionElementStateAppearances();

        public AccordionControlElementCollection Elements { get; } = new AccordionControlElementCollection();

        /// <summary>The parts of the header, kept.</summary>
        public HeaderElementInfoCollection HeaderTemplate { get; } = new HeaderElementInfoCollection();

        public event EventHandler Click;

        /// <summary>The accordion that shows the element (the one of its group for an element of a group).</summary>
        internal AccordionControl Control
        {
            get => _control;
            set
            {
                _control = value;
                foreach (var element in Elements)
                    element.Control = value;
            }
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the change on the accordion.</summary>
        internal void Changed()
        {
            _control?.Arrange();
        }

        private void ElementsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var element in Elements)
                element.Control = _control;
            Changed();
        }
    }

    /// <summary>A line between elements.</summary>
    public class AccordionControlSeparator : AccordionControlElement
    {
    }
}
