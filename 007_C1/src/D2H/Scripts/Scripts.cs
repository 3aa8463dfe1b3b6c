/*
 * Describes pluggable script types from an XML descriptor and creates one script instance per
 * script entry. A ScriptsType reads a description, an assembly and a type name from the stream,
 * and resolves a relative assembly path against the given folder. GetScriptInstanceType later
 * loads that assembly, reusing one already in the AppDomain, and caches the resolved Type. A
 * ScriptEntry pairs a script name with a ScriptsType and its manager. It creates one BaseScript
 * instance on demand, binds it to the manager's project, opens the script, and releases it again
 * in DisposeScriptInstance.
 */
using System;
using System.IO;
using System.Diagnostics;
using C1.Util;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using C1.D2H.Scripts;

namespace C1.D2H.Scripts
{
	public class ScriptsType
	{
		private string _id;
		private string _description;
		private string _assemblyName;
		private bool _assemblyFromGAC;
		private string _typeName;
		private Type _type;
		
		/// <summary>
		/// Shared by the public constructor so that every instance has a non-empty id.
		/// </summary>
		private ScriptsType(string id)
		{
			if (string.IsNullOrEmpty(id))
				throw new ArgumentNullException("id");
			_id = id;
		}

		public ScriptsType(string id, string assembliesFolder, Stream stream) : this(id)
		{
			if (stream == null) 
				throw new ArgumentNullException("stream");
			
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);

			// If the stream has no script root element, the object keeps only its id; the
			// description, assembly and type stay null.
			XmlElement root = doc["script"];
			if (root == null) 
				return;

			XmlElement descr = root["description"];
			if (descr != null)
				_description = descr.InnerXml;

			XmlElement gen = root["descriptor"];
			if (gen != null)
			{
				XmlElement asm = gen["assembly"];
				if (asm != null)
				{
					_assemblyFromGAC = false;
					string attr = asm.GetAttribute("fromGAC");
					// bool.Parse accepts only "true" or "false" (ignoring case) and throws
					// FormatException on any other value.
					if (!string.IsNullOrEmpty(attr))
						_assemblyFromGAC = bool.Parse(attr);
					_assemblyName = asm.InnerXml;
					// Only a relative name outside the GAC is resolved. For example, folder
					// C:\Scripts and name My.dll give the full path C:\Scripts\My.dll, which
					// LoadAssembly then compares with Assembly.Location.
					if (!_assemblyFromGAC && !Path.IsPathRooted(_assemblyName) && !string.IsNullOrEmpty(assembliesFolder))
					{
						_assemblyName = Path.Combine(assembliesFolder, _assemblyName);
						_assemblyName = Path.GetFullPath(_assemblyName);
					}
				}
				XmlElement type = gen["type"];
				if (type != null)
					_typeName = type.InnerXml;
			}
		}
		
		private static Assembly LoadAssembly(string strAssembly, bool bHasStrongName)
		{
			 try
			{
				Assembly[] asmLoaded = AppDomain.CurrentDomain.GetAssemblies();
				for (int i = 0; i < asmLoaded.Length; i++)
				{
					// Dynamic assemblies have no file location to compare, so they are skipped.
					if (asmLoaded[i] is System.Reflection.Emit.AssemblyBuilder) continue;
					// When the flag is true, the assembly is matched by full display name and
					// loaded with Assembly.Load. When it is false, it is matched by file path and
					// loaded with Assembly.LoadFrom. Both comparisons ignore case.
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
				// Any load failure is written to the trace and returned as null, which
				// GetScriptInstanceType turns into an exception naming the assembly and the
				// script.
				Trace.WriteLine(err.Message);
				return null;	
			}
		}

		public string Id { get { return _id; } }

		public string Description { get { return _description; } }

		public Type GetScriptInstanceType()
		{
			if (_type == null)
			{
				Assembly asm = LoadAssembly(_assemblyName, _assemblyFromGAC);
				if (asm == null)
					throw new Exception(string.Format("Assembly '{0}' for script '{1}' not found", _assemblyName, _id));		
				// The lookup ignores case and returns null instead of throwing. A null result is
				// not cached, so the next call loads and searches again.
				_type = asm.GetType(_typeName, false, true);
			}
			return _type;
		}
	}

	public class ScriptEntry
	{
		private int _id;
		private string _scriptName;
		private ScriptsType _type;
		private BaseScript _scriptInstance;
		private ScriptsManager _manager;
		
		internal ScriptEntry(int id, string scriptName, ScriptsType type, ScriptsManager manager)
		{
			_id = id;
			_scriptName = scriptName;
			_type = type;
			_scriptInstance = null;
			_manager = manager;
		}

		internal void SetId(int id) { _id = id; }

		public int Id { get { return _id; } }

		public string ScriptName { get { return _scriptName; } }

		public string TypeId { get { return _type.Id; } }

		public ScriptsType Type { get { return _type; } }

		public BaseScript Script { get { return _scriptInstance; } }

		/// <summary>
		/// Read from the manager's context on every access, keyed by the current id, which SetId
		/// can change.
		/// </summary>
		public string[] StyleNames { get { return _manager.TrueHelpContext.GetStyleNames(_id); } }

		/// <summary>
		/// Returns the cached instance if there is one. SetProject runs before Open so the script
		/// already has its project when it opens the named script.
		/// </summary>
		public BaseScript CreateScriptInstance()
		{
			if (_scriptInstance != null) 
				return _scriptInstance;
			if (_type == null) 
				return null;

			Type tp = _type.GetScriptInstanceType();
			if (tp == null)
				throw new Exception(string.Format("Type '{0}' for script '{1}' not found", _type.Id, _id));

			_scriptInstance = Activator.CreateInstance(tp) as BaseScript;
			_scriptInstance.SetProject(_manager.TrueHelpContext.Project);
			_scriptInstance.Open(_scriptName);
			return _scriptInstance;
		}

		/// <summary>
		/// Detaches the project before disposing, then clears the field so the next
		/// CreateScriptInstance builds a fresh instance.
		/// </summary>
		public void DisposeScriptInstance()
		{
			if (_scriptInstance == null) 
				return;
			_scriptInstance.SetProject(null);
			if (_scriptInstance is IDisposable)
				(_scriptInstance as IDisposable).Dispose();
			_scriptInstance = null;
		}
	}
}
