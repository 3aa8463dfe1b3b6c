using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;

namespace C1.Util
{
	/// <summary>
	/// Exposes static methods and properties to save and load objects from
	/// isolated storage.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Storage
	{
		/// <summary>
		/// Save a serializable object in the isolated storage of the current assembly.
		/// </summary>
		/// <param name="data">The object to be saved.</param>
		/// <param name="name">The name by which the object will be saved.</param>
		public static bool Save(object data, string name)
		{
			IsolatedStorageFile	iso = null;
			IsolatedStorageFileStream	isoStream = null;
			try
			{
				// The store is scoped to both the current user and the calling assembly, so
				// another user or assembly never sees these objects; Load must use the same scope
				// to find them.
				iso = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
				// FileMode.Create truncates an existing entry of the same name, so a save always
				// replaces the previous object instead of appending.
				isoStream = new IsolatedStorageFileStream(name, FileMode.Create, iso);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(isoStream, data);
				return true;
			}
			catch
			{
				// Every failure, including an object that is not serializable, is reported only as
				// false; the exception is not passed on.
				return false;
			}
			finally
			{
				// Closing the stream before the store matters, because the stream belongs to the
				// store; both checks allow for a failure before either was opened.
				if (isoStream != null)
					isoStream.Close();
				if (iso != null)
					iso.Close();
			}
		}

		/// <summary>
		/// Load an object from the isolated storage of the current assembly.
		/// </summary>
		/// <param name="name">The name of the object to be loaded.</param>
		/// <returns>The object, or null if the object could not be loaded.</returns>
		public static object Load(string name)
		{
			IsolatedStorageFile	iso = null;
			IsolatedStorageFileStream	isoStream = null;
			try
			{
				iso = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
				// FileMode.Open throws when nothing was saved under this name, which the catch
				// below turns into a null result.
				isoStream = new IsolatedStorageFileStream(name, FileMode.Open, iso);
				BinaryFormatter formatter = new BinaryFormatter();
				return formatter.Deserialize(isoStream);
			}
			catch
			{
				// Null means both "never saved" and "could not be read", so callers must fall back
				// to defaults in either case.
				return null;
			}
			finally
			{
				if (isoStream != null)
					isoStream.Close();
				if (iso != null)
					iso.Close();
			}
		}

	}
}
