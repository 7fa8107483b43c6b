/*
 * Loads a two-column translation table from the first worksheet of a SpreadsheetGear workbook into
 * a dictionary, then answers lookups by original text. The constructor reads rows until the first
 * blank original cell, and _T returns the stored translation or an empty string.
 */
using SpreadsheetGear;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Mitero.RevitXT.BELNETRO.Data
{
	public class ParameterTranslationData
	{
		public bool Init { get; set; }
		public bool HasData { get; set; }
		Dictionary<string, string> _trans = new Dictionary<string, string>();

		public ParameterTranslationData(string path)
		{
			Init = true;
			// A missing file leaves the table empty and HasData false, but Init is still true.
			if (!File.Exists(path))
			{
				return;
			}
			IWorkbook workbook = Factory.GetWorkbook(path);
			IWorkbookSet wbset = workbook.WorkbookSet;
			// The workbook set lock is held while cells are read; the finally block releases it on
			// the early returns too.
			wbset.GetLock();
			try
			{
				if (workbook == null)
				{
					return;
				}
				if (workbook.Worksheets.Count == 0)
				{
					return;
				}

				IWorksheet wsh = workbook.Worksheets[0];
				// Rows are zero-based, so the sheet's first row is skipped. A repeated original
				// overwrites its earlier translation.
				int row = 1;
				string original = GetCellValue(wsh, row, 0);
				string translated = GetCellValue(wsh, row, 1);
				while (original.Length > 0)
				{
					_trans[original] = translated;
					row++;
					original = GetCellValue(wsh, row, 0);
					translated = GetCellValue(wsh, row, 1);
				}
				HasData = true;
			}
			finally
			{
				wbset.ReleaseLock();
			}

		}
		/// <summary>
		/// Returns the cell value as text, or an empty string for an empty cell, which ends the
		/// constructor's loop.
		/// </summary>
		string GetCellValue(IWorksheet wsh, int row, int column)
		{
			if (wsh.Cells[row, column].Value != null)
			{
				return wsh.Cells[row, column].Value.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Matching is exact on the key. An unknown original gives an empty string, not the
		/// original text.
		/// </summary>
		public string _T(string original)
		{
			if (_trans.Keys.Contains(original))
			{
				return _trans[original];
			}
			return string.Empty;
		}

	}
}
