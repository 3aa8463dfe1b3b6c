namespace C1.D2H.XmlSource.Import.DOM
{
    /// <summary>
    /// Defines object as Doc-To-Help imported object.
    /// </summary>
	public interface ID2HImported
	{
        /// <summary>
        /// Imported object ID, assigned by importer in project.
        /// </summary>
        int Imported
        {
            // Set by the importer when the object is added to the project.
            get;
        }

        /// <summary>
        /// XML-id of imported object.
        /// </summary>
		string XmlId
		{
			get;
		}
	}
}
