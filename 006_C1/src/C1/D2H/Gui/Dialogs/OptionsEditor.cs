using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Util;
using DocToHelp;

namespace C1.D2H.Gui.Dialogs
{
  /// <summary>
  /// Interface to wrap Options Editor
  /// </summary>
  public class OptionsEditor
  {
    private int _nTab;
    private string _strCtrlName;
    private HtmlEditorsManager _editorsManager;
    private bool _bHideOracleFileLocation;
    private ArrayList _arrRemovedTabs;

    public OptionsEditor() // Do not remove. Needed for COM Interop.
    {
      _nTab = 0;
      _strCtrlName = "";

      _bHideOracleFileLocation = false;
      _arrRemovedTabs = new ArrayList();
    }

    /// <summary>
    /// Must be called before ShowModal. The argument is cast to HtmlEditorsManager, so any other
    /// type throws.
    /// </summary>
    public void Init(object d2hHtmlEditors)
    {
      _editorsManager = (HtmlEditorsManager)d2hHtmlEditors;
    }

    /// <summary>
    /// Приказывает прятать File Locaiton с вкладки Output Files
    /// </summary>
    public void HideOracleFileLocation()
    {
      _bHideOracleFileLocation = true;
    }

    /// <summary>
    ///  Defines tab and control, which must synchronized by tooltip active text
    /// </summary>
    /// <param name="nTab">index on tab page</param>
    /// <param name="strControlOnTab">control name</param>
    public void Select(int nTab, string strControlOnTab)
    {
      _nTab = nTab;
      _strCtrlName = strControlOnTab;
    }

    /// <summary>
    /// Function shows modal form options
    /// </summary>
    /// <param name="hWnd">handle parent windows</param>
    /// <returns>True - if OK button pressed, False - in other cases</returns>
    public bool ShowModal(IntPtr hWnd)
    {
      // Because we creates Wrapper Callable Object (COM runtime callable wrapper) in managed language, we must
      // release it by the Marshal.ReleaseComObject method in the back sequence
      Marshal.GetIDispatchForObject(_editorsManager);

      OptionsFrm optionsFrm = new OptionsFrm(_editorsManager);

      _arrRemovedTabs.Sort();
      // Indices are sorted and removed from highest to lowest, so each removal does not shift the
      // indices still to be removed.
      for(int i = _arrRemovedTabs.Count - 1; i >= 0; i--)
        optionsFrm.tcOptions.TabPages.RemoveAt((int)_arrRemovedTabs[i]);

      if(_bHideOracleFileLocation)
      {
        // Removes index 2 before 1 for the same reason.
        optionsFrm.RemoveFileLocationTabs(2);
        optionsFrm.RemoveFileLocationTabs(1);
      }

      optionsFrm.SelectControl(_nTab, _strCtrlName);
      bool bOkPressed = optionsFrm.ShowDialog(new Utils.parentWindow(hWnd)) == DialogResult.OK;
      // The wrapper is released after the modal dialog closes, then the editors are released and a
      // collection is forced, so the COM objects are freed promptly.
      Marshal.ReleaseComObject(_editorsManager);

      optionsFrm.ReleaseCurrentEditors();
      optionsFrm.Dispose();
      optionsFrm = null;
      GC.Collect();

      return bOkPressed;
    }

    /// <summary>
    /// Indices refer to the original tab order. They are applied at ShowModal, and duplicates are
    /// not filtered.
    /// </summary>
    public void HideTab(int nTab)
    {
      _arrRemovedTabs.Add(nTab);
    }
  }
}
