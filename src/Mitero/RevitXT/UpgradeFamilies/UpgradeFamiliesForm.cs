/*
 * Collects source and destination folders and run options, validates them, and exposes the results
 * through properties the command reads after ShowDialog returns. Folder and subfolder choices
 * start from saved settings and are saved back only when a run is confirmed. Because the Upgrade
 * button carries DialogResult.OK, any click would close the form, so failed checks set
 * _cancelClose and the FormClosing handler keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Mitero.RevitXT.Properties;

using Mitero.Library.Utilities;
using Mitero.Library;
using Mitero.Licensing;

using ControlLocalizer = Mitero.Library.ControlLocalizator;

namespace Mitero.RevitXT.UpgradeFamilies
{
	public partial class UpgradeFamiliesForm : System.Windows.Forms.Form
	{
		#region Props

		/// <summary>
		/// True only after a confirmed run; the command ignores an OK result without it.
		/// </summary>
		public bool ProcessFamilies { get; set; }
		public bool ExportAll { get; set; }
		public bool SkipBackupFiles { get; set; }
		public bool RecurseSubfolders
		{
			get { return _recurse; }
			set { _recurse = value; }
		}

		public String Destination
		{
			get { return _destination; }
			set { _destination = value; }
		}

		public String Source
		{
			get { return _source; }
			set { _source = value; }
		}

		#endregion Props

		#region Fields

		// Fields
		private System.Windows.Forms.FolderBrowserDialog _fbd = new System.Windows.Forms.FolderBrowserDialog();

		private String _source = Mitero.RevitXT.Properties.Settings.Default.SourceFolder;
		private String _destination = Mitero.RevitXT.Properties.Settings.Default.DestinationFolder;
		private bool _recurse = Settings.Default.RecurseSubfolders;
		/// <summary>
		/// Set by btnUpgrade_Click when a check fails or the user declines, and read once by
		/// FormClosing.
		/// </summary>
		private bool _cancelClose = false;

		#endregion Fields

		public UpgradeFamiliesForm()
		{
			Mitero.Library.WindowHandle.FixDisplayScaling(this);
			InitializeComponent();
			Mitero.Library.WindowHandle.ScaleByDpi(this);
			// Controls are filled after InitializeComponent so the saved values replace the
			// designer defaults.
			txtSource.Text = _source;
			txtDestination.Text = _destination;
			chkRecurseSubdirs.Checked = _recurse;
			ControlLocalizer.Localize(this);
		}

		private void btnBrowseSource_Click(object sender, EventArgs e)
		{
			_fbd.ShowNewFolderButton = false;
			_fbd.Description = Locale._T("Browse source folder...");
			// Browsing starts from the current text, and the field changes only when a folder is
			// picked.
			_fbd.SelectedPath = txtSource.Text;
			if (_fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				_source = _fbd.SelectedPath;
				txtSource.Text = _source;
			}
		}

		private void btnBrowseDestination_Click(object sender, EventArgs e)
		{
			_fbd.ShowNewFolderButton = true;
			_fbd.Description = Locale._T("Browse destination folder...");
			_fbd.SelectedPath = txtDestination.Text;
			if (_fbd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				_destination = _fbd.SelectedPath;
				txtDestination.Text = _destination;
			}
		}

		private void SaveSettings()
		{
			Settings.Default.RecurseSubfolders = chkRecurseSubdirs.Checked;
			Settings.Default.SourceFolder = txtSource.Text;
			Settings.Default.DestinationFolder = txtDestination.Text;
			Settings.Default.Save();
		}

		private void btnUpgrade_Click(object sender, EventArgs e)
		{
			_cancelClose = false;

			// Reset first so a rejected attempt never leaves an earlier true value behind.
			ProcessFamilies = false;
			ExportAll = chkExportAll.Checked;
			SkipBackupFiles = chkSkipBackupFiles.Checked;
			_destination = txtDestination.Text;
			_source = txtSource.Text;
			_recurse = chkRecurseSubdirs.Checked;

			if (!Directory.Exists(_source))
			{
				Messages.ShowInfo(Locale._T("Folder does not extist"), Locale._T("Source folder does not exist."));
				_cancelClose = true;
				return;
			}

			if (!Directory.Exists(_destination))
			{
				Messages.ShowInfo(Locale._T("Folder does not extist"), Locale._T("Destination folder does not exist."));
				_cancelClose = true;
				return;
			}

			// A non-empty destination needs explicit consent, since exported files replace
			// same-named ones.
			if (!FileUtility.IsEmptyDirectory(_destination))
			{
				if (Messages.ShowYesNo(Locale._T("Overwrite"),
					string.Format(Locale._T("Directory {0} not empty. Do you wish to overwrite files?"), _destination)) == DialogResult.No)
				{
					_cancelClose = true;
					return;
				}
			}

			if (Messages.ShowYesNo(Locale._T("Duration"), Locale._T("Process can take few minutes. Continue?")) == DialogResult.Yes)
			{
				ProcessFamilies = true;
				Close();
				// Only the folders and the recurse flag are stored; the export-all and skip-backup
				// choices are not persisted.
				SaveSettings();
			}
			else
			{
				_cancelClose = true;
				return;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnAbout_Click(object sender, EventArgs e)
		{
		}

		private void UpgradeFamiliesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_cancelClose)
			{
				// The flag is cleared after one cancelled close so the next click or Close can
				// still shut the form.
				e.Cancel = _cancelClose;
				_cancelClose = false;
			}
		}
	}
}
