using DevExpress.XtraEditors;
using VelviNex.Common.UI.Contracts;
using VelviNex.Common.UI.Enums;

namespace VelviNex.Common.UI.Controls
{
    /// <summary>
    /// Base of the views a host window shows: every IView member does nothing until a view
    /// overrides it, and a command is enabled unless the view says otherwise.
    /// </summary>
    public class BaseUserControl : XtraUserControl, IView
    {
        public virtual void Initialize(IMasterView masterView)
        {
        }

        public virtual void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
        }

        public virtual void ReloadData()
        {
        }

        public virtual void Activated()
        {
        }

        public virtual void Closing()
        {
        }
    }
}
