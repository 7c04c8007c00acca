// Stand-in for the DevExpress WinForms suite (not served by any registry): the skins an
// application can pick from, and the elements a skin draws with. The stand-in draws with WinForms'
// look, under the one skin name it offers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    /// <summary>A skin that can be picked by name.</summary>
    public class SkinContainer
    {
        internal SkinContainer(string skinName)
        {
            SkinName = skinName;
        }

        public string SkinName { get; }
    }

    public class SkinContainerCollection : Collection<SkinContainer>
    {
    }

    public class SkinManager
    {
        /// <summary>The name of the stand-in's skin: WinForms' own look.</summary>
        internal const string StandInSkinName = "DevExpress Style";

        private SkinManager()
        {
            Skins.Add(new SkinContainer(StandInSkinName));
        }

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>Whether forms may draw their title bar and border with the skin; the stand-in's forms draw WinForms' own.</summary>
        public static bool AllowFormSkins => false;

        public SkinContainerCollection Skins { get; } = new SkinContainerCollection();
    }

    /// <summary>The picture a skin element draws with; it can be replaced.</summary>
    public class SkinImage
    {
        internal Image Image { get; private set; }

        /// <summary>The colour drawn as transparent, kept.</summary>
        internal Color TransparentColor { get; private set; }

        public void SetImage(Image image, Color transparentColor)
        {
            Image = image;
            TransparentColor = transparentColor;
        }
    }

    /// <summary>A named part of a skin.</summary>
    public class SkinElement
    {
        public SkinImage Image { get; } = new SkinImage();
    }

    /// <summary>The elements of a skin, by name; an element is made the first time it is asked for.</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> _elements = new Dictionary<string, SkinElement>();

        public SkinElement this[string name]
        {
            get
            {
                if (!_elements.TryGetValue(name, out var element))
                    _elements[name] = element = new SkinElement();
                return element;
            }
        }
    }

    /// <summary>The elements every skin has.</summary>
    public static class CommonSkins
    {
        private static readonly Dictionary<string, Skin> Skins = new Dictionary<string, Skin>();

        /// <summary>The big picture shown while something loads.</summary>
        public const string SkinLoadingBig = "LoadingBig";

        /// <summary>The common elements of the skin that a look and feel uses.</summary>
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            var name = lookAndFeel.ActiveLookAndFeel.SkinName ?? SkinManager.StandInSkinName;
            if (!Skins.TryGetValue(name, out var skin))
                Skins[name] = skin = new Skin();
            return skin;
        }
    }
}
