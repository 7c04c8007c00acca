// Stand-in for the DevExpress WinForms suite (not served by any registry): a list of images that
// editors pick from by index or by key name, the form in which a designer keeps the list in a
// resource, and the display format of a value.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public ImageCollectionImages Images { get; } = new ImageCollectionImages();

        /// <summary>The size the images are shown at, kept.</summary>
        public Size ImageSize { get; set; } = new Size(16, 16);

        /// <summary>The images as a designer keeps them; setting it replaces the images (their key names stay by position).</summary>
        public ImageCollectionStreamer ImageStream
        {
            get => new ImageCollectionStreamer(Images);
            set
            {
                Images.Clear();
                if (value == null)
                    return;
                foreach (var image in value.Images)
                    Images.Add(image);
            }
        }

        public void AddImage(Image image)
        {
            Images.Add(image);
        }

        /// <summary>The image at an index, or null when the index is out of range.</summary>
        internal Image GetImage(int index) => index >= 0 && index < Images.Count ? Images[index] : null;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The images of an ImageCollection; an image may be given a key name and looked up by it.</summary>
    public class ImageCollectionImages : Collection<Image>
    {
        private readonly Dictionary<int, string> _keys = new Dictionary<int, string>();

        /// <summary>Names the image at an index (the name belongs to the position, also before an image is there).</summary>
        public void SetKeyName(int index, string name)
        {
            _keys[index] = name;
        }

        /// <summary>The image with a key name, or null when no image has it.</summary>
        public Image this[string key]
        {
            get
            {
                foreach (var pair in _keys)
                    if (pair.Value == key && pair.Key < Count)
                        return this[pair.Key];
                return null;
            }
        }
    }

    /// <summary>
    /// The images of an ImageCollection as a resource keeps them: one image holding the images side
    /// by side, each as wide as the strip is high (the bytes of a PNG, or any format Bitmap reads).
    /// </summary>
    [TypeConverter(typeof(ImageCollectionStreamerConverter))]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IEnumerable<Image> images)
        {
            Images = new List<Image>(images);
        }

        internal IList<Image> Images { get; }

        /// <summary>Cuts a strip of square images into its images.</summary>
        internal static ImageCollectionStreamer FromStrip(byte[] bytes)
        {
            var images = new List<Image>();
            using (var stream = new MemoryStream(bytes))
            using (var strip = new Bitmap(stream))
            {
                var size = strip.Height;
                for (var x = 0; size > 0 && x + size <= strip.Width; x += size)
                {
                    var image = new Bitmap(size, size);
                    using (var graphics = Graphics.FromImage(image))
                        graphics.DrawImage(strip, new Rectangle(0, 0, size, size), new Rectangle(x, 0, size, size), GraphicsUnit.Pixel);
                    images.Add(image);
                }
            }
            return new ImageCollectionStreamer(images);
        }
    }

    /// <summary>Reads an ImageCollectionStreamer from the bytes of its strip image.</summary>
    public class ImageCollectionStreamerConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
            sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            value is byte[] bytes ? ImageCollectionStreamer.FromStrip(bytes) : base.ConvertFrom(context, culture, value);
    }

    public enum FormatType { None, Numeric, DateTime }

    /// <summary>How values are turned into text: with FormatType set, FormatString formats each value.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        /// <summary>The value formatted by FormatString when FormatType is set and the value can be formatted; else null.</summary>
        internal string Format(object value)
        {
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || !(value is IFormattable formattable))
                return null;
            return formattable.ToString(FormatString, CultureInfo.CurrentCulture);
        }
    }
}
