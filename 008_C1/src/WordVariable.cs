using System;
using Microsoft.Office.Interop.Word;

namespace C1
{
    /// <summary>
    /// Provides access to Word's document variables.
    /// </summary>
    /// <remarks>
    /// The variables can be added to Word documents and
    /// used to pass string data such as specific paths, 
    /// document IDs, etc.
    /// </remarks>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WordVariable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WordVariable"/> class.
        /// </summary>
        /// <param name="document">
        /// Word document to associate with this instance.
        /// </param>
        public WordVariable(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WordVariable"/> class.
        /// </summary>
        /// <param name="name">
        /// Name of the variable to read/write with this instance.
        /// </param>
        /// <param name="document">
        /// Word document to read/write (the variable) from/to.
        /// </param>
        public WordVariable(string name, Document document)
        {
            _name = name;
            _document = document;
        }

        /// <summary>
        /// Gets or sets the value of the variable associated
        /// with this instance.
        /// </summary>
        public string Value
        {
            get
            {
                return Read(_name);
            }
            set
            {
                Write(_name, value);
            }
        }

        /// <summary>
        /// Reads a variable from the document.
        /// </summary>
        /// <param name="name">
        /// Name of the variable to read.
        /// </param>
        /// <returns>
        /// Contents of the variable (a string), or null
        /// if the variable does not exist.
        /// </returns>
        public string Read(string name)
        {
            return Read(_document, name);
        }

        /// <summary>
        /// Writes a variable to the document.
        /// </summary>
        /// <param name="name">
        /// Name of the variable to write.
        /// </param>
        /// <param name="data">
        /// Content to assign to the variable (a string).
        /// </param>
        public void Write(string name, string data)
        {
            Write(_document, name, data);
        }

        /// <summary>
        /// Reads a variable from a document.
        /// </summary>
        /// <param name="document">
        /// The document to read the variable from.
        /// </param>
        /// <param name="name">
        /// Name of the variable to read.
        /// </param>
        /// <returns>
        /// Contents of the variable (a string), or null
        /// if the variable does not exist.
        /// </returns>
        public static string Read(Document document, string name)
        {
            Variable v = GetDocumentVariable(document, name);
            if (v == null)
                return null;
            return v.Value;
        }

        /// <summary>
        /// Writes a variable to a document.
        /// </summary>
        /// <param name="document">
        /// The document to write the variable to.
        /// </param>
        /// <param name="name">
        /// Name of the variable to be written.
        /// </param>
        /// <param name="data">
        /// Content to assign to the variable (a string).
        /// </param>
        public static void Write(Document document, string name, string data)
        {
            Variable v = null;
            try
            {
                // Add throws when a variable with this name already exists, so the catch falls
                // back to the existing variable.
                v = document.Variables.Add(name, ref DocletAPI.Const.Optional);
            }
            catch
            {
                v = GetDocumentVariable(document, name);
            }
            // If both Add and the lookup fail, v is null and this line throws
            // NullReferenceException.
            v.Value = data;
        }

        static Variable GetDocumentVariable(Document document, string name)
        {
            try
            {
                object varName = name;
                Variable v = document.Variables.Item(ref varName);
                // Reading Index makes a missing variable throw here, so the catch turns it into
                // null.
                int i = v.Index;
                return v;

            }
            catch
            {
                return null;
            }
        }

        private string _name;
        private Document _document;
    }
}
