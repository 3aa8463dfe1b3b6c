/*
 * Describes a document plugin by id, assembly, type name and description, and creates
 * PluggableDocument instances from it. On first use, CreateInstance loads the assembly, preferring
 * one already loaded in the AppDomain, then resolves and caches the Type. After that it builds a
 * new instance on every call.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace C1.D2H.XmlSource
{
		internal class DocumentType
		{
			private string _id;
			private string _assemblyName;
			private bool _fromGAC;
			private string _docTypeName;
			private string _description;
			private Type _doctype;

			public DocumentType(string id, string assemblyName, bool fromGAC, string type, string description)
			{
				_id = id;
				_assemblyName = assemblyName;
				_fromGAC = fromGAC;
				_docTypeName = type;
				_description = description;
				_doctype = null;
			}

			#region properties

			public string Id { get { return _id; } set { _id = value; } }

			public string AssemblyName { get { return _assemblyName; } set { _assemblyName = value; } }

			public bool IsAssemblyFromGAC { get { return _fromGAC; } set { _fromGAC = value; } }

			public string TypeName { get { return _docTypeName; } set { _docTypeName = value; } }

			public string Description { get { return _description; } set { _description = value; } }

			#endregion

			public PluggableDocument CreateInstance()
			{
				// The Type is resolved only once. Changing AssemblyName, IsAssemblyFromGAC or
				// TypeName afterwards does not affect a type that is already cached.
				if(_doctype == null)
				{
					Assembly asm = LoadAssembly(AssemblyName, IsAssemblyFromGAC);
					if (asm == null)
						throw new Exception(string.Format("Assembly '{0}' for plugin '{1}' is not found", AssemblyName, _id));
					_doctype = asm.GetType(_docTypeName, false, true);
					if (_doctype == null) 
						throw new Exception(string.Format("Type '{0}' for plugin '{1}' is not found", _docTypeName, _id));
				}
				// Returns a new object on each call. The result is null if the type does not
				// derive from PluggableDocument.
				return Activator.CreateInstance(_doctype) as PluggableDocument;
			}

			private static Assembly LoadAssembly(string strAssembly, bool bHasStrongName)
			{
				 try
				{
					Assembly[] asmLoaded = AppDomain.CurrentDomain.GetAssemblies();
					for (int i = 0; i < asmLoaded.Length; i++)
					{
						if (asmLoaded[i] is System.Reflection.Emit.AssemblyBuilder) continue;
						// When the flag is true, the assembly is matched and loaded by full name.
						// When it is false, it is matched by file path and loaded through
						// LoadFrom. Any failure is traced and returned as null, which
						// CreateInstance reports as a missing assembly.
						if (bHasStrongName)
						{
							if (string.Compare(asmLoaded[i].GetName().FullName, strAssembly, true) == 0) 
								return asmLoaded[i];
						}
						else
						{
							if (string.Compare(asmLoaded[i].Location, strAssembly, true) == 0)
								return asmLoaded[i];
						}
					}
					if (bHasStrongName)
						return Assembly.Load(strAssembly);
					else
						return Assembly.LoadFrom(strAssembly);
				}
				catch (Exception err)
				{
					Trace.WriteLine(err.Message);
					return null;	
				}
			}
		}
}
