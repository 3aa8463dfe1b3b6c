/*
 * Loads a project database into a DataSet, converts the rows into an in-memory project model,
 * merges plugin-generated XML into that model for one document at a time, and writes the model
 * back. Calls must come in order. LoadFromDB creates the adapter and converter that Import,
 * SaveInDB and Clear all dereference, so calling any of those first throws a
 * NullReferenceException. Problems the validator finds in incoming XML are relayed through
 * MessageSended as errors or warnings, and progress lines are relayed as info.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using C1.D2H.XmlSource.GUI;
using C1.D2H.XmlSource.Import.Convertors;
using C1.D2H.XmlSource.Import.DOM;
using C1.D2H.XmlSource.Import.ADO;
using C1.D2H.XmlSource.Import.Xml;

namespace C1.D2H.XmlSource.Import
{
    internal class Importer : IDisposable
    {
        private readonly string _projectFileName;

        private ImportFileValidator _xmlFileValidator;

        private SmartDataSetAdapter _adapter;
        private DatasetD2HConvertor _datasetD2HConvertor;

        public delegate void MessageEventHandler(object sender, MessageType messageType, string message);
        private MessageEventHandler _messageSended;

        /// <summary>
        /// With repair on, attribute problems are fixed in place and reported rather than failing
        /// the import, so only a schema error makes Validate return false here.
        /// </summary>
        public Importer(string projectFileName)
        {
            _projectFileName = projectFileName;
            _xmlFileValidator = new ImportFileValidator();
            _xmlFileValidator.RepairIfErrors = true;
            _xmlFileValidator.ErrorFinded += new EventHandler(OnErrorFinded);
        }

        private void SendMessage(string message)
        {
            if (_messageSended != null)
                _messageSended(this, MessageType.Info, message);
        }

        /// <summary>
        /// Maps validator levels to message types: Warning stays a warning, and every other level
        /// is reported as Error.
        /// </summary>
        private void OnErrorFinded(object sender, EventArgs e)
        {
            if (_messageSended != null)
            {
                ValidationErrorArgs arg = e as ValidationErrorArgs;
                MessageType messageType = MessageType.Error;
                if (arg.Level == ValidationErrorLevel.Warning)
                    messageType = MessageType.Warning;
                _messageSended(this, messageType, arg.Message);
            }
        }

        /// <summary>
        /// Opens the project file through an OLE DB connection, fills the dataset built by
        /// CreateD2HDataset, and closes the connection again. It then builds a fresh project model
        /// from those rows, replacing any earlier adapter and model. A null project file name
        /// becomes an empty data source.
        /// </summary>
        public void LoadFromDB()
        {
            DataSet ds = DatasetD2HConvertor.CreateD2HDataset();

            _adapter = new SmartDataSetAdapter(ds);
            System.Data.OleDb.OleDbConnectionStringBuilder connectionString = new System.Data.OleDb.OleDbConnectionStringBuilder();
            connectionString.Provider = "Microsoft.Jet.OLEDB.4.0";
            connectionString.DataSource = _projectFileName ?? string.Empty;
            _adapter.Connection = new System.Data.OleDb.OleDbConnection(connectionString.ConnectionString);
            _adapter.Connection.Open();
            _adapter.Fill();
            _adapter.Connection.Close();

            _datasetD2HConvertor = new DatasetD2HConvertor();
            _datasetD2HConvertor.Dataset = ds;
            _datasetD2HConvertor.Project = new D2HProject();
            _datasetD2HConvertor.ImportFromDataset();
        }

        /// <summary>
        /// Returns false when validation fails; the validator may already have edited xmlDocument
        /// in place by then. It throws ArgumentOutOfRangeException when the files table has no row
        /// with that key. Otherwise it converts the XML into a separate project and merges it into
        /// the loaded project under that document, passing styleNames along.
        /// </summary>
        public bool Import(XmlDocument xmlDocument, int documentId, string contentFilesFolder, string[] styleNames)
        {
            if (!_xmlFileValidator.Validate(xmlDocument))
            {
                return false;
            }

            DataRow row = _datasetD2HConvertor.Dataset.Tables["files"].Rows.Find(documentId);
            if (row == null)
                throw new ArgumentOutOfRangeException("documentId");
            D2HDocument document = _datasetD2HConvertor.ObjectsByRow[row] as D2HDocument;

            SendMessage(string.Format(" Importing plugin-generated objects to the project", document.Name));
            D2HProject project = XmlD2HConvertor.Import(xmlDocument, documentId, contentFilesFolder);

            ProjectToProjectImporter importer = new ProjectToProjectImporter();
            importer.Import(_datasetD2HConvertor.Project, project, documentId, document, styleNames);
            SendMessage(string.Format(" Plugin-generated objects imported.", document.Name));
            return true;
        }

        public void SaveInDB()
        {
            SaveInDB(-1);
        }

        /// <summary>
        /// Pushes the model back into the dataset rows, opens the connection and lets the adapter
        /// write the changes. The connection stays open afterwards and is closed by Clear.
        /// </summary>
        public void SaveInDB(int fileId)
        {
            _datasetD2HConvertor.ExportToDataset(fileId);
            _adapter.Connection.Open();
            _adapter.Update();
        }

        /// <summary>
        /// After this, Import and SaveInDB need another LoadFromDB, because both the adapter and
        /// the model are gone.
        /// </summary>
        public void Clear()
        {
            _adapter.Connection.Close();
            _adapter = null;
            _datasetD2HConvertor = null;
        }

        /// <summary>
        /// Explicit accessors over the private delegate field, which SendMessage and OnErrorFinded
        /// invoke directly.
        /// </summary>
        public event MessageEventHandler MessageSended
        {
            add { _messageSended += value; }
            remove
            {
                _messageSended -= value;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
