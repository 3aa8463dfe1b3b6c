/*
 * Choices for a check-in: cancel, the document alone, or project with documents.
 */
namespace C1.D2H.Multiuser
{
	public enum CheckInAction
	{
		Cancel,
		Document,
		ProjectAndDocuments
	}
}
