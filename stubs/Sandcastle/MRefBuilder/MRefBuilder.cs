// Stand-in for the documentation tools' MRefBuilder.exe, written from the API-reference plug-in's generate script
// and reflection parser: "MRefBuilder.exe /config:MRefBuilder.config a.dll ... [/dep:b.dll] /out:reflection.org
// [/internal+]". The assemblies are loaded and read with System.Reflection; the output lists, under
// reflection/apis, one api element per namespace, type and declared member (apidata, typedata/memberdata with the
// visibility, family/ancestors, implements, templates, parameters, elements, containers). The config's apiFilter
// (namespace/type/member elements with expose) leaves out what it doesn't expose. Errors are written as
// "Error: ..." lines, with exit code 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml;

[assembly: AssemblyVersion("2.4.10520.1")]

namespace Microsoft.Ddue.Tools
{
	public static class MRefBuilder
	{
		private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic |
			BindingFlags.Instance | BindingFlags.Static;

		private static bool _internal;
		private static XmlElement _apiFilter;
		private static XmlDocument _doc;
		private static XmlElement _apis;

		public static int Main(string[] args)
		{
			try
			{
				List<string> assemblies = new List<string>();
				List<string> dependencies = new List<string>();
				string output = null;
				foreach (string arg in args)
				{
					if (arg.StartsWith("/config:"))
					{
						XmlDocument config = new XmlDocument();
						config.Load(arg.Substring(8));
						_apiFilter = config.SelectSingleNode("//apiFilter") as XmlElement;
					}
					else if (arg.StartsWith("/dep:"))
						dependencies.AddRange(Expand(arg.Substring(5)));
					else if (arg.StartsWith("/out:"))
						output = arg.Substring(5);
					else if (arg == "/internal+" || arg == "/internal-")
						_internal = arg == "/internal+";
					else
						assemblies.AddRange(Expand(arg));
				}
				if (assemblies.Count == 0 || output == null)
					throw new ArgumentException("Usage: MRefBuilder [/config:file] assembly... [/dep:assembly] /out:file [/internal+]");

				AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
				{
					string file = dependencies.Concat(assemblies).FirstOrDefault(d => string.Equals(
						Path.GetFileNameWithoutExtension(d), new AssemblyName(e.Name).Name, StringComparison.OrdinalIgnoreCase));
					return file != null ? Assembly.LoadFrom(file) : null;
				};
				_doc = new XmlDocument();
				XmlElement root = Append(_doc, "reflection");
				XmlElement assembliesElement = Append(root, "assemblies");
				_apis = Append(root, "apis");
				Dictionary<string, XmlElement> namespaces = new Dictionary<string, XmlElement>();
				foreach (string file in assemblies)
				{
					if (!File.Exists(file))
						throw new FileNotFoundException(string.Format("The assembly '{0}' does not exist.", file), file);
					Assembly assembly = Assembly.LoadFrom(file);
					AssemblyName name = assembly.GetName();
					XmlElement assemblyElement = Append(assembliesElement, "assembly", "name", name.Name);
					Append(assemblyElement, "assemblydata", "version", name.Version.ToString(),
						"culture", name.CultureInfo.Name, "key", string.Concat(name.GetPublicKeyToken().Select(b => b.ToString("x2"))));
					foreach (Type type in GetTypes(assembly).OrderBy(t => t.FullName))
						AddType(type, name.Name, namespaces);
				}
				_doc.Save(output);
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error: " + ex.Message);
				return 1;
			}
		}

		private static IEnumerable<string> Expand(string path)
		{
			path = path.Trim('"');
			string name = Path.GetFileName(path);
			if (name.IndexOf('*') < 0)
				return new[] { path };
			string folder = Path.GetDirectoryName(path);
			return Directory.Exists(folder) ? Directory.GetFiles(folder, name) : new string[0];
		}

		private static IEnumerable<Type> GetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(t => t != null);
			}
		}

		private static XmlElement Append(XmlNode parent, string name, params string[] attributes)
		{
			XmlElement element = (parent as XmlDocument ?? parent.OwnerDocument).CreateElement(name);
			for (int i = 0; i + 1 < attributes.Length; i += 2)
				element.SetAttribute(attributes[i], attributes[i + 1]);
			parent.AppendChild(element);
			return element;
		}

		#region Ids

		/// <summary>
		/// A type as doc comment ids write it; as a parameter (instance) a generic type lists its arguments.
		/// </summary>
		private static string TypeName(Type type, bool instance = false)
		{
			if (type.IsGenericParameter)
				return (type.DeclaringMethod != null ? "``" : "`") + type.GenericParameterPosition;
			if (type.IsByRef)
				return TypeName(type.GetElementType(), true) + "@";
			if (type.IsPointer)
				return TypeName(type.GetElementType(), true) + "*";
			if (type.IsArray)
				return TypeName(type.GetElementType(), true) + (type.GetArrayRank() == 1 ? "[]" : "[" + string.Join(",", Enumerable.Repeat("0:", type.GetArrayRank())) + "]");
			string name = type.IsNested ? TypeName(type.DeclaringType) + "." + type.Name
				: (string.IsNullOrEmpty(type.Namespace) ? string.Empty : type.Namespace + ".") + type.Name;
			if (type.IsGenericType && (instance || !type.IsGenericTypeDefinition) && name.IndexOf('`') >= 0)
			{
				name = name.Substring(0, name.LastIndexOf('`'));
				name += "{" + string.Join(",", type.GetGenericArguments().Select(t => TypeName(t, true))) + "}";
			}
			return name;
		}

		private static string TypeId(Type type)
		{
			return "T:" + TypeName(type.IsGenericType ? type.GetGenericTypeDefinition() : type);
		}

		private static string Parameters(ParameterInfo[] parameters)
		{
			return parameters.Length == 0 ? string.Empty : "(" + string.Join(",", parameters.Select(p => TypeName(p.ParameterType, true))) + ")";
		}

		private static string MemberId(MemberInfo member)
		{
			string id = TypeName(member.DeclaringType) + "." + member.Name.Replace('.', '#');
			switch (member.MemberType)
			{
				case MemberTypes.Constructor:
					return "M:" + id + Parameters(((ConstructorInfo)member).GetParameters());
				case MemberTypes.Method:
					MethodInfo method = (MethodInfo)member;
					if (method.IsGenericMethodDefinition)
						id += "``" + method.GetGenericArguments().Length;
					id += Parameters(method.GetParameters());
					if (method.Name == "op_Implicit" || method.Name == "op_Explicit")
						id += "~" + TypeName(method.ReturnType, true);
					return "M:" + id;
				case MemberTypes.Property:
					return "P:" + id + Parameters(((PropertyInfo)member).GetIndexParameters());
				case MemberTypes.Field:
					return "F:" + id;
				default:
					return "E:" + id;
			}
		}

		#endregion

		#region Visibility

		private static string Visibility(bool isPublic, bool isFamily, bool isFamilyOrAssembly, bool isAssembly, bool isFamilyAndAssembly)
		{
			if (isPublic)
				return "public";
			if (isFamily)
				return "family";
			if (isFamilyOrAssembly)
				return "family or assembly";
			if (isAssembly)
				return "assembly";
			return isFamilyAndAssembly ? "family and assembly" : "private";
		}

		private static string Visibility(Type type)
		{
			if (!type.IsNested)
				return type.IsPublic ? "public" : "assembly";
			return Visibility(type.IsNestedPublic, type.IsNestedFamily, type.IsNestedFamORAssem, type.IsNestedAssembly, type.IsNestedFamANDAssem);
		}

		private static MethodBase Accessor(MemberInfo member)
		{
			PropertyInfo property = member as PropertyInfo;
			if (property != null)
				return property.GetAccessors(true).OrderBy(m => m.IsPrivate ? 1 : 0).FirstOrDefault();
			EventInfo evt = member as EventInfo;
			if (evt != null)
				return evt.GetAddMethod(true);
			return member as MethodBase;
		}

		private static string Visibility(MemberInfo member)
		{
			FieldInfo field = member as FieldInfo;
			if (field != null)
				return Visibility(field.IsPublic, field.IsFamily, field.IsFamilyOrAssembly, field.IsAssembly, field.IsFamilyAndAssembly);
			MethodBase method = Accessor(member);
			return method == null ? "private" : Visibility(method.IsPublic, method.IsFamily, method.IsFamilyOrAssembly, method.IsAssembly, method.IsFamilyAndAssembly);
		}

		/// <summary>
		/// Without /internal+ only what other assemblies can see is reflected.
		/// </summary>
		private static bool IsReflected(string visibility)
		{
			return _internal || visibility == "public" || visibility == "family" || visibility == "family or assembly";
		}

		private static bool IsExposed(string ns, Type type, MemberInfo member)
		{
			if (_apiFilter == null)
				return true;
			bool expose = _apiFilter.GetAttribute("expose") != "false";
			XmlElement nsFilter = _apiFilter.SelectSingleNode(string.Format("namespace[@name='{0}']", ns)) as XmlElement;
			if (nsFilter == null)
				return expose;
			expose = nsFilter.GetAttribute("expose") != "false";
			if (type == null)
				return expose || nsFilter.SelectSingleNode("type[@expose='true']") != null;
			string typeName = TypeName(type);
			typeName = ns.Length > 0 && typeName.StartsWith(ns + ".") ? typeName.Substring(ns.Length + 1) : typeName;
			XmlElement typeFilter = nsFilter.SelectSingleNode(string.Format("type[@name='{0}']", typeName)) as XmlElement;
			if (typeFilter == null)
				return expose;
			expose = typeFilter.GetAttribute("expose") != "false";
			if (member == null)
				return expose || typeFilter.SelectSingleNode("member[@expose='true']") != null;
			XmlElement memberFilter = typeFilter.SelectSingleNode(string.Format("member[@name='{0}']", member.Name)) as XmlElement;
			return memberFilter == null ? expose : memberFilter.GetAttribute("expose") != "false";
		}

		#endregion

		private static string Subgroup(Type type)
		{
			if (type.IsEnum)
				return "enumeration";
			if (type.IsInterface)
				return "interface";
			if (type.IsValueType)
				return "structure";
			return typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate) ? "delegate" : "class";
		}

		private static XmlElement Containers(XmlElement api, string assembly, string ns, Type declaringType)
		{
			XmlElement containers = Append(api, "containers");
			Append(containers, "library", "assembly", assembly);
			Append(containers, "namespace", "api", "N:" + ns);
			if (declaringType != null)
				Append(containers, "type", "api", TypeId(declaringType));
			return containers;
		}

		private static void AddType(Type type, string assembly, Dictionary<string, XmlElement> namespaces)
		{
			string ns = type.Namespace ?? string.Empty;
			string visibility = Visibility(type);
			if (type.IsDefined(typeof(CompilerGeneratedAttribute), false) || type.Name.StartsWith("<") || !IsReflected(visibility)
				|| (type.IsNested && !IsReflected(Visibility(type.DeclaringType))) || !IsExposed(ns, type, null))
				return;

			XmlElement nsElements;
			if (!namespaces.TryGetValue(ns, out nsElements))
			{
				XmlElement nsApi = Append(_apis, "api", "id", "N:" + ns);
				Append(nsApi, "apidata", "name", ns, "group", "namespace");
				nsElements = Append(nsApi, "elements");
				namespaces.Add(ns, nsElements);
			}
			string id = TypeId(type);
			Append(nsElements, "element", "api", id);

			XmlElement api = Append(_apis, "api", "id", id);
			string name = type.Name.IndexOf('`') >= 0 ? type.Name.Substring(0, type.Name.IndexOf('`')) : type.Name;
			Append(api, "apidata", "name", name, "group", "type", "subgroup", Subgroup(type));
			Append(api, "typedata", "visibility", visibility, "abstract", Lower(type.IsAbstract), "sealed", Lower(type.IsSealed),
				"serializable", Lower(type.IsSerializable));
			if (type.IsGenericTypeDefinition)
			{
				XmlElement templates = Append(api, "templates");
				foreach (Type argument in type.GetGenericArguments())
					Append(templates, "template", "name", argument.Name);
			}
			if (type.BaseType != null)
			{
				XmlElement ancestors = Append(Append(api, "family"), "ancestors");
				for (Type baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
					Append(ancestors, "type", "api", TypeId(baseType));
			}
			Type[] interfaces = type.GetInterfaces();
			if (interfaces.Length > 0)
			{
				XmlElement implements = Append(api, "implements");
				foreach (Type item in interfaces)
					Append(implements, "type", "api", TypeId(item));
			}
			XmlElement elements = Append(api, "elements");
			Containers(api, assembly, ns, type.DeclaringType);

			// Only members the type declares itself are listed under its elements. MRefBuilder's
			// output also lists the inherited members there, by their declaring type's ids.
			foreach (MemberInfo member in type.GetMembers(Declared).OrderBy(m => m.Name, StringComparer.Ordinal))
			{
				MethodBase method = member as MethodBase;
				if (member is Type || member.IsDefined(typeof(CompilerGeneratedAttribute), false) || member.Name.StartsWith("<")
					|| (method != null && method.IsSpecialName && !method.IsConstructor && !method.Name.StartsWith("op_"))
					|| (type.IsEnum && member.Name == "value__"))
					continue;
				string memberVisibility = Visibility(member);
				if (!IsReflected(memberVisibility) || !IsExposed(ns, type, member))
					continue;
				AddMember(member, memberVisibility, assembly, ns, elements);
			}
		}

		private static string Lower(bool value)
		{
			return value.ToString().ToLowerInvariant();
		}

		private static void AddMember(MemberInfo member, string visibility, string assembly, string ns, XmlElement typeElements)
		{
			string id = MemberId(member);
			if (typeElements.SelectSingleNode(string.Format("element[@api='{0}']", id)) != null)
				return;
			Append(typeElements, "element", "api", id);
			XmlElement api = Append(_apis, "api", "id", id);
			string subgroup = member is ConstructorInfo ? "constructor" : member.MemberType.ToString().ToLowerInvariant();
			XmlElement apidata = Append(api, "apidata", "name", member is ConstructorInfo ? member.DeclaringType.Name : member.Name,
				"group", "member", "subgroup", subgroup);
			if (member.Name.StartsWith("op_"))
				apidata.SetAttribute("subsubgroup", "operator");
			MethodBase accessor = Accessor(member);
			bool isStatic = accessor != null ? accessor.IsStatic : ((FieldInfo)member).IsStatic;
			XmlElement memberdata = Append(api, "memberdata", "visibility", visibility, "static", Lower(isStatic));
			if (accessor != null)
			{
				bool isVirtual = accessor.IsVirtual && !accessor.IsFinal || accessor.IsVirtual && accessor.Name.IndexOf('.') >= 0;
				memberdata.SetAttribute("virtual", Lower(isVirtual));
				Append(api, "proceduredata", "abstract", Lower(accessor.IsAbstract), "virtual", Lower(accessor.IsVirtual),
					"final", Lower(accessor.IsFinal));
			}
			PropertyInfo property = member as PropertyInfo;
			if (property != null)
				Append(api, "propertydata", "get", Lower(property.GetGetMethod(true) != null), "set", Lower(property.GetSetMethod(true) != null));
			ParameterInfo[] parameters = property != null ? property.GetIndexParameters() : member is MethodBase ? ((MethodBase)member).GetParameters() : new ParameterInfo[0];
			if (parameters.Length > 0)
			{
				XmlElement parametersElement = Append(api, "parameters");
				foreach (ParameterInfo parameter in parameters)
				{
					XmlElement parameterElement = Append(parametersElement, "parameter", "name", parameter.Name);
					if (parameter.IsOut)
						parameterElement.SetAttribute("out", "true");
					if (parameter.IsDefined(typeof(ParamArrayAttribute), false))
						parameterElement.SetAttribute("params", "true");
					// Each parameter type is one flat type element holding its doc-comment id,
					// such as T:System.Int32[] or T:``0. MRefBuilder instead nests arrayOf,
					// referenceTo, pointerTo, template and specialization elements under the
					// parameter.
					Append(parameterElement, "type", "api", "T:" + TypeName(parameter.ParameterType, true));
				}
			}
			Type returnType = property != null ? property.PropertyType : member is MethodInfo ? ((MethodInfo)member).ReturnType
				: member is FieldInfo ? ((FieldInfo)member).FieldType : member is EventInfo ? ((EventInfo)member).EventHandlerType : null;
			if (returnType != null && returnType != typeof(void))
				Append(Append(api, "returns"), "type", "api", "T:" + TypeName(returnType, true));
			Containers(api, assembly, ns, member.DeclaringType);
		}
	}
}
