/*
 * Prints a D2HBaseGrid with a bold header and footer font and shows a wait cursor while printing
 * runs. Assigning Grid detaches this printer from the previous grid's print events and attaches it
 * to the new grid's BeginPrint, EndPrint and ErrorPrint. Print sets up the fonts, page range and
 * preview window, then calls SafePrintGrid. The event handlers create the wait cursor at the start
 * of printing and release it at the end, or when printing fails.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// suports report printing with additional header and footer
	/// </summary>
	class D2HGridPrinter : IDisposable
	{
		private D2HBaseGrid _grid;
		private WaitCursor _waitCursor;

		public D2HBaseGrid Grid
		{
			get { return _grid; }
			set 
			{
				if (_grid == value)
					return;
				// Unhooks the previous grid's handlers first, so that grid no longer drives this
				// printer's wait cursor.
				Dispose();
				_grid = value;
				if (_grid == null)
					return;
				_grid.BeginPrint += new PrintEventHandler(_grid_BeginPrint);
				_grid.EndPrint += new PrintEventHandler(_grid_EndPrint);
				_grid.ErrorPrint += new System.IO.ErrorEventHandler(_grid_ErrorPrint);
			}
		}

		public void Print(string docName, PrintGridFlags flags, string header, string footer)
		{
			if (_grid == null)
				return; 
			
			// setup print parameters
			Font font = new Font(C1.Util.UIUtils.GetDefaultFont().Name, 10, FontStyle.Bold);
			GridPrinter gp = _grid.PrintParameters;
			gp.HeaderFont = font;
			gp.FooterFont = font;
			PrinterSettings ps = gp.PrintDocument.PrinterSettings;
			ps.FromPage = 1;
			// The range runs from page 1 to MaximumPage, so by default every page is printed.
			ps.ToPage = ps.MaximumPage;

			Form printPreDlg = gp.PrintPreviewDialog;
			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			// The preview takes five sixths of the primary screen's working area; for example,
			// 1200x900 gives 1000x750.
			printPreDlg.Size = new Size((workingArea.Width * 5)/6, (workingArea.Height * 5)/6);
			printPreDlg.ShowIcon = false;

			if (_grid.MainForm != null)
				_waitCursor = new WaitCursor(_grid.MainForm, Properties.Resources.sPrinting);
			_grid.SafePrintGrid(docName, flags, header, footer);				
		}

		public PrintGridFlags DefaultFlags
		{
			get 
			{
				DocToHelpUI.Properties.Settings stts = DocToHelpUI.Properties.Settings.Default;
				PrintGridFlags flags = PrintGridFlags.None;
				if (stts.PrintFitToPage)
					flags |= PrintGridFlags.FitToPage;
				if (stts.PrintFitToPageWidth)
					flags |= PrintGridFlags.FitToPageWidth;
				if (stts.PrintExtendLasCol)
					flags |= PrintGridFlags.ExtendLastCol;
				return flags;
			}
		}

		public void Dispose()
		{
			if (_grid == null || _grid.IsDisposed)
				return;
			
			// Removal works with new delegate instances because delegates compare equal when their
			// target and method match.
			_grid.BeginPrint -= new PrintEventHandler(_grid_BeginPrint);
			_grid.EndPrint -= new PrintEventHandler(_grid_EndPrint);
			_grid.ErrorPrint -= new System.IO.ErrorEventHandler(_grid_ErrorPrint);
		}

		private void _grid_BeginPrint(object sender, PrintEventArgs e)
		{
			// Disposes any cursor left from Print before creating a new one, so only one wait
			// cursor exists at a time.
			if (_waitCursor != null)
				_waitCursor.Dispose();
			if (_grid.MainForm != null)
				_waitCursor = new WaitCursor(_grid.MainForm, Properties.Resources.sPrinting);
			if (e.PrintAction == PrintAction.PrintToPreview)
				_grid.PrintParameters.PrintPreviewDialog.PrintPreviewControl.Cursor = Cursors.WaitCursor;
		}
		
		private void _grid_EndPrint(object sender, PrintEventArgs e)
		{
			if (e.PrintAction == PrintAction.PrintToPreview)
				_grid.PrintParameters.PrintPreviewDialog.PrintPreviewControl.Cursor = Cursors.Default;
			if (_waitCursor != null)
			{
				_waitCursor.Dispose();
				_waitCursor = null;
			}
		}

		private void _grid_ErrorPrint(object sender, System.IO.ErrorEventArgs e)
		{
			Exception ex = e.GetException();
			if (ex != null)
			{
				MessageBox.Show(e.GetException().Message, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Reuses the EndPrint cleanup so the wait cursor is released even when printing fails.
			_grid_EndPrint(sender, new PrintEventArgs());
		}
	}
}
