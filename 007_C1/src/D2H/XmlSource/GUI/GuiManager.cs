/*
 * Wraps a PluggableDocuments collection with Windows Forms dialogs and message boxes so UI callers
 * can load plugins, pick or create .xmlprop files, add documents, and generate, compile or build a
 * document by its file id. Each public action catches exceptions from the collection and shows
 * them as a modal error box; it then returns false or null rather than throwing. Compile and build
 * chain upward. When a document's XML file is not on disk, compile first generates it without the
 * success box, and build first calls compile. InitialXmlFolder is read each time a file dialog
 * opens, so it must be set before then to take effect.
 */
using System;
using System.IO;
using System.Windows.Forms;
using C1.D2H.XmlSource;

namespace C1.D2H.XmlSource.GUI
{
    public class GuiManager
    {
        private PluggableDocuments _pluggableDocuments;
        private string _initialXmlFolder;

        /// <summary>
        /// Rejecting null here lets every other member use _pluggableDocuments without a check.
        /// </summary>
        public GuiManager(PluggableDocuments pluggableDocuments)
        {
            if (pluggableDocuments == null)
                throw new ArgumentNullException();
            _pluggableDocuments = pluggableDocuments;
        }

        static private void ShowErrorMessage(string message)
        {
            MessageBox.Show(message, "VelteNor Doc-To-Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shared worker for the public GenerateDocument and for CompileDocument, which passes
        /// false to generate quietly. Any exception from the lookup or generation ends up in an
        /// error box and is not rethrown, so callers cannot tell that generation failed.
        /// </summary>
        private void GenerateDocument(int fileId, bool showEndMessage)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                PluggableDocument pdoc = _pluggableDocuments.GetDocumentById(fileId);
                _pluggableDocuments.Generate(pdoc);
                // The cursor is restored on both the success path and the error path before any
                // message box appears, so no dialog is shown under the wait cursor.
                Cursor.Current = oldCursor;
                if (showEndMessage)
                {
                    string text = string.Format("XML source document '{0}' successfully generated.", pdoc.XmlDocumentName);
                    MessageBox.Show(text, "VelteNor Doc-To-Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = oldCursor;
                ShowErrorMessage(string.Format("Error in generation: {0}", ex.Message));
            }
        }
        
        #region PUBLIC PROPERTIES
        public string InitialXmlFolder
        {
            get
            {
                return _initialXmlFolder;
            }
            set
            {
                _initialXmlFolder = value;
            }
        }
        public PluggableDocuments PluggableDocuments
        {
            get
            {
                return _pluggableDocuments;
            }
        }
        #endregion

        #region PUBLIC METHODS
        public void LoadPlugins()
        {
            try
            {
                _pluggableDocuments.LoadPlugins();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(string.Format("Error loading plugin assembly: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns every chosen .xmlprop path, since multiselect is on, or null when the dialog is
        /// cancelled.
        /// </summary>
        public string[] SelectExistingPlugins()
        {
            string[] filenames = null;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Add Existing Plugin Document";
                dlg.Filter = "Plugin Documents (*.xmlprop)|*.xmlprop";
                dlg.InitialDirectory = _initialXmlFolder;
                dlg.CheckFileExists = true;
                dlg.Multiselect = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                    filenames = dlg.FileNames;
            }
            return filenames;
        }

        /// <summary>
        /// The save dialog lets the user name a file that does not exist yet. It returns that
        /// single path in an array, or null on cancel.
        /// </summary>
        public string[] SelectNewPlugins()
        {
            string[] filenames = null;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "New Plugin Document";
                dlg.Filter = "Plugin Documents (*.xmlprop)|*.xmlprop";
                dlg.InitialDirectory = _initialXmlFolder;
                dlg.CheckFileExists = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                    filenames = dlg.FileNames;
            }
            return filenames;
        }

        /// <summary>
        /// Returns the Id of the type picked in the form, filled from the shared collection. It
        /// returns null when the form is cancelled or closed with OK but no type selected.
        /// </summary>
        public string ChoosePluginType()
        {
            string pluginType = null;
            
            AddPluginDocForm form = new AddPluginDocForm();
            form.Text = "Choose Plugin Type";
            form.SetPluggableDocuments(_pluggableDocuments);
            if (DialogResult.OK == form.ShowDialog())
            {
                pluginType = form.SelectedType == null ? null : form.SelectedType.Id;
            }
            form.Dispose();
            return pluginType;
        }

        /// <summary>
        /// False means the error has already been shown to the user, so callers only need to skip
        /// their follow-up work.
        /// </summary>
        public bool AddDocument(string filename, int fileid, string xmlsourceId)
        {
            try
            {
                _pluggableDocuments.NewDocument(filename, fileid, xmlsourceId);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(string.Format("Error in adding plugin document: {0}", ex.Message));
                return false;
            }
            return true;
        }

        public void GenerateDocument(int fileid)
        {
            GenerateDocument(fileid, true);
        }

        /// <summary>
        /// An unknown id returns false with no message. A generation error shows its own box but
        /// does not stop the compile attempt. The result is Compile's return value, or false after
        /// any exception here.
        /// </summary>
        public bool CompileDocument(int fileid)
        {
            bool success = true;
            try
            {
                PluggableDocument document = _pluggableDocuments.GetDocumentById(fileid);
                if (document == null)
                    return false;

                if (!File.Exists(document.XmlFilePath))
                {
                    GenerateDocument(fileid, false);
                }
                success = _pluggableDocuments.Compile(document);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(string.Format("Error in build: {0}", ex.Message));
                success = false;
            }
            return success;
        }

        public bool BuildDocument(int fileid, bool rebuild)
        {
            bool success = true;
            try
            {
                PluggableDocument document = _pluggableDocuments.GetDocumentById(fileid);
                if (document == null)
                    return false;

                // Same chain one level up: a missing XML file triggers CompileDocument, which may
                // generate it first. Its result is ignored, and Build still runs with the rebuild
                // flag passed through.
                if (!File.Exists(document.XmlFilePath))
                {
                    CompileDocument(fileid);
                }
                success = _pluggableDocuments.Build(document, rebuild);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(string.Format("Error in build: {0}", ex.Message));
                success = false;
            }
            return success;
        }
        #endregion
    }
}
