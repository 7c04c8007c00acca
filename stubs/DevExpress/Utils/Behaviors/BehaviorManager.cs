// Stand-in for the DevExpress WinForms suite (not served by any registry): the component a form
// keeps for behaviours attached to its controls (the stand-in's controls attach none).
using System.ComponentModel;

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container)
        {
            container?.Add(this);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
