// Stand-in for the DevExpress WinForms suite (not served by any registry): the error provider is a
// WinForms error provider that remembers which controls have an error, so that it can list and
// clear them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>How serious an error is; None (or an empty text) clears the control's error.</summary>
    public enum ErrorType { None, Default, Information, Warning, Critical }

    public class DXErrorProvider : ErrorProvider
    {
        private readonly Dictionary<Control, ErrorType> _errors = new Dictionary<Control, ErrorType>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container) : base(container)
        {
        }

        /// <summary>True while some control has an error (of any type but None).</summary>
        public bool HasErrors => _errors.Count > 0;

        public new void SetError(Control control, string text)
        {
            SetError(control, text, ErrorType.Default);
        }

        /// <summary>Shows the text beside the control; an empty text or ErrorType.None clears it.</summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(text) || errorType == ErrorType.None)
            {
                _errors.Remove(control);
                base.SetError(control, "");
                return;
            }
            _errors[control] = errorType;
            base.SetError(control, text);
        }

        /// <summary>The controls that have an error.</summary>
        public IList<Control> GetControlsWithError() => _errors.Keys.ToList();

        /// <summary>Clears every control's error.</summary>
        public void ClearErrors()
        {
            foreach (var control in _errors.Keys.ToList())
                base.SetError(control, "");
            _errors.Clear();
        }
    }
}
