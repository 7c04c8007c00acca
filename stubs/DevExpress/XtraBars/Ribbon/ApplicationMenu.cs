// Stand-in for the DevExpress WinForms suite (not served by any registry): the menu that the
// ribbon's application button drops down.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class ApplicationMenu : PopupMenu
    {
        private RibbonControl _ribbon;

        public ApplicationMenu(IContainer container)
            : base(container)
        {
        }

        public BarItemLinkCollection ItemLinks => LinksPersistInfo;

        public MenuDrawMode MenuDrawMode { get; set; }

        /// <summary>The ribbon whose application button shows the menu.</summary>
        public RibbonControl Ribbon
        {
            get => _ribbon;
            set
            {
                if (_ribbon != null)
                    _ribbon.ApplicationMenu = null;
                _ribbon = value;
                if (value != null)
                    value.ApplicationMenu = this;
            }
        }
    }
}
