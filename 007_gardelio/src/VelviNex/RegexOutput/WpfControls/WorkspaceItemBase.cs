/*
 * Base user control for workspace items, each with a short random Id, a location, a selection flag
 * and a simple change event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace VelviNex.RegexOutput.WpfControls
{
    public class WorkspaceItemBase : UserControl
    {
        public WorkspaceItemBase()
        {
            // An underscore plus the first five hex characters of a new Guid, so ids are short and
            // can collide.
            Id = "_" + Guid.NewGuid().ToString().Substring(0, 5);
        }

        public string Id { get; private set; }
        public Point Location { get; set; }
        public bool Selected { get; set; }

        public event EventHandler PropertyChanged;

        protected void OnPropertyChanged(EventArgs e)
        {
            // Raising is skipped when nothing has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
    }
}
