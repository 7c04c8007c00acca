/*
 * Contract for types that bind their data into a DevExpress scrollable panel.
 */
using DevExpress.XtraEditors;

namespace gardelio.DataBindingHelpersGUI
{
	public interface IScrollableControlBindable
	{
		void BindData(XtraScrollableControl panelControl);
	}
}
