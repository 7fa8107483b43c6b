/*
 * A small dialog with OK and Cancel buttons. OK forwards to a controller that the caller must
 * assign to Controller before the button is pressed, and Cancel just closes the form.
 */
using Autodesk.Revit.DB;
using Mitero.Library;
using Mitero.RevitXTW.WPF.SelectBySystemTool.Controllers;
using System;
using System.Windows.Forms;

namespace Mitero.RevitXTW.WPF.SelectBySystemTool
{
	internal partial class SelectBySystemForm : System.Windows.Forms.Form
	{
		public SelectBySystemController Controller { get; set; }

		public SelectBySystemForm()
		{
			InitializeComponent();

			// ------------------------------------------
			//  Mitero CallBack Localization
			// ------------------------------------------

			ControlLocalizator.Localize(this);

			// The title comes from the localized lookup of the form's Tag and replaces the
			// designer's Text.
			this.Text = Mitero.Library.Locale._T(Tag.ToString());
		}

		private void Form_Load(object sender, EventArgs e)
		{
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Controller.Execute();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
