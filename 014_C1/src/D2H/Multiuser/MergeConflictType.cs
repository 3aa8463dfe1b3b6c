/*
 * Reasons a merge can conflict: a non-relative path, a name or key that already exists, a deleted
 * parent or primary key, an excluded primary key, or an empty required foreign key field.
 */
namespace C1.D2H.Multiuser
{
	internal enum MergeConflictType
	{
		NotRelativePath,
		FileAlreadyExists,
		DocumentParentDeleted,
		ScriptAlreadyExists,
		WindowAlreadyExists,
		StyleAlreadyExists,
		StyleHtmlNameAlreadyExists,
		LinktagAlreadyExists,
		ContextIdAlreadyExists,
		KeywordAlreadyExists,
		KeywordParentDeleted,
		GroupAlreadyExists,
		TargetAlreadyExists,
		TargetDirAlreadyExists,
		AttributeAlreadyExists,
		PropertyValueAlreadyExists,
		RecordAlreadyExists,
		RequiredForeignKeyFieldIsEmpty,
		PrimaryKeyExcluded,
		PrimaryKeyDeleted
	}
}
