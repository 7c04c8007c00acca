using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PatternBuilder.BusinessLayer.Services;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegularExpressions
{
    /// <summary>
    /// The pattern list in a dialog. In pick mode a pattern is ticked (or, with none ticked, the
    /// focused one is taken) and OK hands it back; the list's own commands create, edit and remove
    /// patterns meanwhile.
    /// </summary>
    public class PatternListDialog : PatternBuilder.Dialogs.BaseDialog
    {
        private PatternControl patternControl;

        public PatternListDialog(bool selectMode)
        {
            InitializeComponent();
            patternControl.SelectMode = selectMode;
            patternControl.Multiselect = false;
            patternControl.SelectedPatternsId = new List<Guid>();
        }

        public PatternControl PatternControl
        {
            get { return patternControl; }
        }

        /// <summary>
        /// Ticks the stored patterns that have this expression, so the list opens on the pattern
        /// being edited.
        /// </summary>
        public void SelectExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return;
            }

            using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                patternControl.SelectedPatternsId = service.GetAllRegexpes()
                    .Where(r => r.Expression == expression).Select(r => r.Id).Take(1).ToList();
            }
        }

        /// <summary>
        /// The picked patterns as stored: the ticked ones, or the focused one when none is ticked.
        /// </summary>
        public List<Regexp> SelectedRegexps
        {
            get
            {
                List<Guid> ids = patternControl.SelectedPatternsId != null && patternControl.SelectedPatternsId.Count > 0
                    ? patternControl.SelectedPatternsId.ToList()
                    : patternControl.SelectedPatterns.Select(p => p.Id).ToList();
                using (IRegexpService service = ServiceFactory.CreateRegexpService(true))
                {
                    return ids.Select(id => service.GetRegexpById(id)).Where(r => r != null).ToList();
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            patternControl.FillCategories();
        }

        private void InitializeComponent()
        {
            patternControl = new PatternControl();
            SuspendLayout();
            patternControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            patternControl.Location = new System.Drawing.Point(0, 0);
            patternControl.Name = "patternControl";
            patternControl.Size = new System.Drawing.Size(784, 422);
            OkButton.Location = new System.Drawing.Point(616, 430);
            CancelButton.Location = new System.Drawing.Point(697, 430);
            ClientSize = new System.Drawing.Size(784, 463);
            Controls.Add(patternControl);
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimumSize = new System.Drawing.Size(500, 300);
            Name = "PatternListDialog";
            Text = "Patterns";
            ResumeLayout(false);
        }
    }
}
