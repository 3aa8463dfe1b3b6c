/*
 * Copies a resource embedded in the running assembly, named under the C1.D2H.Sandcastle.DataFiles
 * prefix, out to a disk file byte by byte, creating or overwriting the destination.
 */
using System.IO;
using System.Reflection;

namespace C1.D2H.Sandcastle.DataFiles
{
	internal static class DataFilesManager
	{
		public static Stream GetFileStream(string localPath)
		{
			return Assembly.GetExecutingAssembly().GetManifestResourceStream("C1.D2H.Sandcastle.DataFiles." + localPath);
		}

		public static void ExtractFile(string localPath, string dstFile)
		{
			// get template file stream
			Stream tFile = GetFileStream(localPath);

			// temporary file
			using (FileStream sw = new FileStream(dstFile, FileMode.Create, FileAccess.Write))
			{
				// Copies until ReadByte returns -1 at the end of the stream.
				while (true)
				{
					int value = tFile.ReadByte();
					if (value < 0)
						break;

					sw.WriteByte((byte)value);
				}
			}

			tFile.Close();
		}
	}
}
