namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Sets how a multi-author project lets users edit documents.
	/// </summary>
	public enum DocumentsMode
	{
		/// <summary>
		/// allow multiUser authoring
		/// after saving document automatically checkin and checkout in webDav
		/// and merge source at the TOC level
		/// </summary>
		Shared,

		/// <summary>
		/// allow to edit only documents with topics from the current user's TOC
		/// </summary>
		Exclusive
	}
}
