/*
 * Static helpers shared by the plugin code: numbering names to make them unique, enum flag and
 * attribute lookups, XML serialization to files and streams, recursive directory copying and
 * clearing, relative path calculation, and a cache of assembly locations. Text, Common and IO hold
 * no fields. AssemblyPathResolver is the only stateful type; it keeps a separate application
 * domain and a name cache until Dispose is called.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace C1.D2H.XmlSource
{
    // The plug-in's helper classes (Text, Common, IO ...), used by name and by the API-reference plug-in's usings.
    namespace Utils
    {
        internal static class Text
        {
            /// <summary>
            /// Splits off the trailing run of digits. For example, "topic12" gives "topic" and 12,
            /// "topic" gives "topic" and -1, "123" gives "" and 123, and null gives null and -1. A
            /// digit run too large for an int, such as ten nines, makes Int32.Parse throw.
            /// </summary>
            public static void SplitNameAndNumber(string name, out string basename, out int number)
            {
                int index = -1;
                number = -1;
                basename = name;
                if (name == null)
                {
                    return;
                }

                index = name.Length - 1;
                for (; index >= 0; index--)
                {
                    char c = name[index];
                    if (!Char.IsDigit(c))
                    {
                        break;
                    }
                }
                if (index < name.Length - 1)
                {
                    index++;
                    number = Int32.Parse(name.Substring(index));
                    basename = name.Remove(index);
                }
            }

            // Add uniq symbol to item name, and do not exceeds "maxLength"
            public static string GenerateUninameByAddNumber(string prevName, int maxLength)
            {
                int number;
                string basename;

                // Increments the trailing number, or starts at 0 when there is none: "name"
                // becomes "name0" and "name7" becomes "name8".
                SplitNameAndNumber(prevName, out basename, out number);
                string numberStr = (number + 1).ToString();
                // When the result would be too long, the base name is shortened first. Example:
                // maxLength 5 and "abcde9" give basename "abcde" and numberStr "10"; the reduction
                // is 5+2-5=2, so the base becomes "abc" and the result is "abc10".
                int reduction = basename.Length + numberStr.Length - maxLength;
                if (reduction > 0)
                {
                    if (basename.Length >= reduction)
                    {
                        basename = basename.Remove(basename.Length - reduction);
                    }
                    else if (basename.Length > 0)
                    {
                        // When the base is shorter than the cut needed, it is emptied and the
                        // number loses its rightmost digits instead. Example: maxLength 2 and
                        // "ab999" give numberStr "1000" and a reduction of 4; the base becomes "",
                        // the new reduction is 2, and the result is "10".
                        basename = String.Empty;
                    }

                    reduction = basename.Length + numberStr.Length - maxLength;
                }
                else
                {
                    return basename + numberStr;
                }
                if (reduction > 0 && numberStr.Length > reduction)
                {
                    numberStr = numberStr.Remove(numberStr.Length - reduction);
                }
                return basename + numberStr;
            }
        }

        internal static class Common
        {
            // Determines whether a set of bit flags is set in a specified enumeration value
            public static bool GetEnumFlag(Enum value, Enum flag)
            {
                // Both values are converted to int. The result is true when any bit of flag is set
                // in value, not only when all of them are, so a zero flag always gives false.
                return ((Convert.ToInt32(value) & Convert.ToInt32(flag)) != 0);
            }

            public static Attribute GetCustomAttributeFromEnumItem(Enum value, Type attributeType)
            {
                Type enumType = value.GetType();
                // Finds the enum member named by value.ToString(). A value that is not a single
                // named member, such as combined flags or an undefined number, yields an empty
                // member array, and indexing it throws.
                return Attribute.GetCustomAttribute(enumType.GetMember(value.ToString())[0], attributeType);
            }
        }

        internal static class IO
        {
            public static void SaveObject(object instance, string fileName)
            {
                // OpenOrCreate followed by SetLength(0) truncates an existing file, so a shorter
                // serialization leaves none of the old bytes at the end.
                using (FileStream f = new FileStream(fileName, System.IO.FileMode.OpenOrCreate))
                {
                    f.SetLength(0);
                    SaveObject(instance, f);
                }
            }

            public static void SaveObject(object instance, Stream stream)
            {
                if (instance == null)
                    throw new ArgumentNullException();

                // The serializer is built from the runtime type, so LoadObject must be given that
                // same type to read the file back.
                XmlSerializer serializer = new XmlSerializer(instance.GetType());
                serializer.Serialize(stream, instance);
            }

            public static object LoadObject(Type type, Stream stream)
            {
                object instance = null;
                XmlSerializer serializer = new XmlSerializer(type);
                instance = serializer.Deserialize(stream);
                return instance;
            }

            public static object LoadObject(Type type, string fileName)
            {
                object instance = null;
                // FileMode.Open throws when the file does not exist.
                using (FileStream f = new FileStream(fileName, System.IO.FileMode.Open))
                {
                    instance = LoadObject(type, f);
                }
                return instance;
            }

            /// <summary>
            /// Walks the tree depth-first with a stack of relative paths, starting from "" for the
            /// root. Each destination subfolder is created before it is visited, so the file copies
            /// always have a target folder.
            /// </summary>
            public static void CopyDirectory(string sourceFolder, string distFolder, bool overwrite)
            {
                if (!Directory.Exists(distFolder))
                    Directory.CreateDirectory(distFolder);

                Stack<string> pathStack = new Stack<string>();
                pathStack.Push(string.Empty);

                while (pathStack.Count > 0)
                {
                    string relativePath = pathStack.Pop() as string;

                    string sourcePath = Path.Combine(sourceFolder, relativePath);
                    string distPath = Path.Combine(distFolder, relativePath);

                    foreach (string filePath in Directory.GetFiles(sourcePath))
                    {
                        string fileName = Path.GetFileName(filePath);
                        string destFilePath = Path.Combine(distPath, fileName);
                        // Without overwrite, an existing destination file is skipped rather than
                        // making File.Copy throw.
                        if (overwrite || !File.Exists(destFilePath))
                            File.Copy(filePath, destFilePath, overwrite);
                    }

                    foreach (string dirPath in Directory.GetDirectories(sourcePath))
                    {
                        string dirName = new DirectoryInfo(dirPath).Name;
                        string destDirPath = Path.Combine(distPath, dirName);
                        if (!Directory.Exists(destDirPath))
                            Directory.CreateDirectory(destDirPath);
                        pathStack.Push(Path.Combine(relativePath, dirName));
                    }
                }
            }

            /// <summary>
            /// Empties the folder but keeps the folder itself, and does nothing when it does not
            /// exist. The Try helpers swallow failures, so items that cannot be deleted stay behind
            /// without any error.
            /// </summary>
            public static void ClearDirectory(string pathToDir)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(pathToDir);
                if (!dirInfo.Exists)
                    return;

                FileInfo[] fileInfo = dirInfo.GetFiles();
                foreach (FileInfo file in fileInfo)
                    TryDeleteFile(file);

                DirectoryInfo[] dirsInfo = dirInfo.GetDirectories();
                foreach (DirectoryInfo dir in dirsInfo)
                    TryDeleteDirectory(dir);
            }

            public static void TryDeleteFile(FileInfo file)
            {
                try
                {
                    // Resetting the attributes to Normal first allows read-only files to be
                    // deleted.
                    file.Attributes = FileAttributes.Normal;
                    file.Delete();
                }
                catch
                { }
            }

            public static void TryDeleteDirectory(DirectoryInfo dir)
            {
                try
                {
                    // Resets the attributes, empties the folder through ClearDirectory (which
                    // calls back into this method for nested folders), then deletes the now empty
                    // folder. Any failure abandons only this folder.
                    dir.Attributes = FileAttributes.Directory;
                    ClearDirectory(dir.FullName);
                    dir.Delete();
                }
                catch
                { }
            }

            public static string GetDirectoryName(string pathToDir)
            {
                // Returns the last path segment, for example "b" for a path ending in "a\b".
                return new DirectoryInfo(pathToDir).Name;
            }

            /// <summary>
            /// Return a relative path from one absolute path to another absolute path.
            /// </summary>
            /// <param name="path">Absolute path for which the relative path is wanted.</param>
            /// <param name="relativeTo">Absolute path toward which the relative path will be calculated.</param>
            /// <returns>Relative path, or the original path if it cannot be calculated.</returns>
            public static string GetRelativePath(string path, string relativeTo)
            {
                try
                {
                    // A null or empty relativeTo, or an empty path, returns path unchanged. A null
                    // path throws here and is caught below, so the method returns null.
                    if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
                        return path;

                    Uri uri = new Uri(path, true);
                    // A URI that is not a file URI returns an empty string rather than path.
                    if (!uri.IsFile)
                        return string.Empty;

                    // The trailing separator makes MakeRelative treat relativeTo as a folder. For
                    // example, a file "img\a.png" under the folder "docs" comes back as
                    // "img\a.png", with the URI slashes turned back into separators.
                    string relativeToDirectory = (relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar)
                                        ? relativeTo : relativeTo + Path.DirectorySeparatorChar;

                    Uri relativeToUri = new Uri(relativeToDirectory, true);

                    string relativePath = relativeToUri.MakeRelative(uri);

                    relativePath = relativePath.Replace('/', Path.DirectorySeparatorChar);
                    return relativePath;
                }
                catch
                {
                    return path;
                }
            }
        }

        /// <summary>
        /// Loads assemblies by name into a separate application domain created in the constructor,
        /// and caches them by name. It does not implement IDisposable, so Dispose must be called
        /// explicitly to clear the cache and unload the domain.
        /// </summary>
        internal class AssemblyPathResolver
        {
            private AppDomain _domain;
            private Dictionary<string, Assembly> _assemblyByName;

            public AssemblyPathResolver()
            {
                _domain = AppDomain.CreateDomain(string.Empty);
                _assemblyByName = new Dictionary<string, Assembly>();
            }

            public string GetAssemblyLocation(string assemblyName)
            {
                Assembly assembly = null;
                if (assemblyName != null && _assemblyByName.ContainsKey(assemblyName))
                {
                    assembly = _assemblyByName[assemblyName];
                }
                else
                {
                    // A name not seen before is loaded once and cached, so repeated lookups skip
                    // the load.
                    assembly = _domain.Load(assemblyName);
                    _assemblyByName.Add(assemblyName, assembly);
                }
                if (assembly == null)
                    return null;
                return assembly.Location;
            }

            public void Dispose()
            {
                _assemblyByName.Clear();
                AppDomain.Unload(_domain);
            }
        }
    }
}
