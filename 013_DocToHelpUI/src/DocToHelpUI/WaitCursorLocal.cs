using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
   /// <summary>
   /// Class for working with WaitCursor in running process.
   /// </summary>
   internal class WaitCursorLocal : IDisposable
   {
      System.Windows.Forms.StatusStrip _statusStrip;
      System.Windows.Forms.Form        _form;
      System.Windows.Forms.Cursor       _cursor;
      string                           _status;
      System.Windows.Forms.ToolStripStatusLabel  _label;
      System.Windows.Forms.ToolStripProgressBar _progressBar;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="ss">Main Window StatusStrip</param>
      /// <param name="message">status text message</param>
      public WaitCursorLocal(StatusStrip ss, string message)
      {
         _statusStrip = ss;
         // With no owning form the constructor returns early, so label, progress bar and saved
         // cursor stay null and Dispose does nothing.
         _form        = _statusStrip.FindForm();
         if(_form == null)
            return;
         _status      = Properties.Resources.sReady;

         // Only the first status label and the first progress bar in the strip are used; later
         // items of either kind are ignored.
         foreach (ToolStripItem tsi in _statusStrip.Items)
         {
            if (_label == null && tsi is System.Windows.Forms.ToolStripStatusLabel)
               _label = tsi as System.Windows.Forms.ToolStripStatusLabel;
            else if (_progressBar == null && tsi is System.Windows.Forms.ToolStripProgressBar)
               _progressBar = tsi as System.Windows.Forms.ToolStripProgressBar;
         }

         // Progress values are percentages, so the bar runs 0 to 100; a value above 100 passed to
         // ShowStatus(int) throws from ProgressBar.Value.
         if (_progressBar != null)
            _progressBar.Maximum = 100;

         ShowStatus(message);

         // The form's own cursor is saved before switching to the wait cursor, so Dispose restores
         // whatever was there, not the default.
         _cursor               = _form.Cursor;
         _form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      }

      /// <summary>
      /// Show the ready message and hide the progress bar.
      /// </summary>
      internal void ShowStatus()
      {
         // Without a progress bar this overload does nothing, not even reset the label text.
         if (_progressBar == null) return;

         ShowStatus(Properties.Resources.sReady);

         _progressBar.Visible = false;
         _progressBar.Value   = 0;
      }

      /// <summary>
      /// Display in StatusStrip custom message
      /// </summary>
      /// <param name="message"></param>
      internal void ShowStatus(string message)
      {
         if (_label == null) return;
         _label.Text = message;
      }

      /// <summary>
      /// Get current message.
      /// </summary>
      /// <returns>Returns current message </returns>
      internal string GetStatus()
      {
         if (_label == null) return System.String.Empty;
         return _label.Text;
      }
      /// <summary>
      /// Draw progress bar in Status bar
      /// </summary>
      /// <param name="progress">progress in persents. -1 means progress bar should be hidden.</param>
      internal void ShowStatus(int progress)
      {
         if (_progressBar == null )        return;

         if (progress > -1)
         {
            _progressBar.Visible = true;
            _progressBar.Value = progress;
            // Reaching 100 puts the ready text back while the bar stays visible at full.
            if (progress >= _progressBar.Maximum)
               ShowStatus(_status);
         }
         else
         {
            _progressBar.Visible = false;
            _progressBar.Value   = 0;
         }
      }

      /// <summary>
      /// Restores the cursor and the status bar.
      /// </summary>
      public void Dispose()
      {
         if (_form == null )        return;
         _form.Cursor = _cursor;
         // Ready text is shown before the bar is hidden, so the status bar ends in its idle state.
         ShowStatus(_status);
         ShowStatus(-1);
      }
   }
}
