using System.Windows.Forms;

namespace gardelio.Data
{
	public class UserControlWithProgressEvents : DevExpress.XtraEditors.XtraUserControl
	{
		public UserControlWithProgressEvents()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			
			/*** Start of VelviNex Additions ***/
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			/*** End of VelviNex Additions ***/

		}
		#endregion
	}
}
