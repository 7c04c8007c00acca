using System;
using System.Linq;
using System.Windows.Forms;
using VelviNex.RegexOutput.Entities;
using VelviNex.RegexOutput.Enums;

namespace VelviNex.RegexOutput.Dialogs
{
    /// <summary>
    /// The output designer's workspace where WPF does not run: the tiles listed in their order,
    /// each by its name, the one chosen removed with Delete. The output format is the tiles'
    /// expressions one after another.
    /// </summary>
    public class RegexOutputTileList : ListBox, IRegexOutputWorkspace
    {
        public RegexOutputTileList()
        {
            DisplayMember = "Alias";
            Dock = DockStyle.Fill;
        }

        public event EventHandler RegExChanged;

        public string RegexOutput
        {
            get { return string.Concat(Items.Cast<RegexpOutput>().Select(i => i.Expression)); }
        }

        public void CreateItem(RegexpOutput trigger, AddToSide side)
        {
            if (side == AddToSide.Left)
            {
                Items.Insert(0, trigger);
            }
            else
            {
                Items.Add(trigger);
            }

            RegExChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && SelectedIndex >= 0)
            {
                Items.RemoveAt(SelectedIndex);
                RegExChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
