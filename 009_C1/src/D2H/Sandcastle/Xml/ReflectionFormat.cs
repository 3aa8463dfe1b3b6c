/*
 * Collects the string and character constants used to read reflection XML: XPath queries that
 * select api elements, plus the attribute names, element names and fixed attribute values needed
 * to classify them. An XPath from here finds nodes, and the nested name and value classes let
 * callers read and compare their attributes. Every member is a constant or a getter returning a
 * literal, so nothing holds state.
 */
using System;

namespace C1.D2H.Sandcastle.Xml
{
	public static class ReflectionFormat
	{
		public static class XPath
		{
			/// <summary>
			/// The leading .// searches every descendant of the context node, so api elements at
			/// any depth are found.
			/// </summary>
			public static string ApiElements
			{
				get { return ".//api"; }
			}

			/// <summary>
			/// The leading // makes the query start at the document root whatever the context node
			/// is; it keeps api entries whose apidata group is namespace.
			/// </summary>
			public static string Namespaces
			{
				get { return "//apis/api[apidata/@group='namespace']"; }
			}

			public static string Types
			{
				get { return "//apis/api[apidata/@group='type']"; }
			}

			/// <summary>
			/// Relative path, meant to be evaluated against one api node to list its element
			/// children.
			/// </summary>
			public static string ChildElements
			{
				get { return "elements/element"; }
			}

			public static string ApiElementsHasFirstContainer
			{
				get { return ".//api[containers/*[last()][@api='{0}']]"; }
			}

			public static string ApiContainer
			{
				// Selects the same last containers child that the template above tests.
				get { return "containers/*[last()]"; }
			}
		}

		public static class Attributes
		{
			public const string Id = "id";
			public const string Api = "api";
			public const string Name = "name";
			public const string Visibility = "visibility";
			public const string Virtual = "virtual";
			public const string Group = "group";
			public const string Subgroup = "subgroup";
			public const string SubSubgroup = "subsubgroup";
			/// <summary>
			/// A char rather than a string, as in a name like List`1.
			/// </summary>
			public const char TemplateArgsPrefix = '`';
			public const string MethodArgsBrackets = "()";

			public static class GroupValues
			{
				public const string Root = "root";
				public const string Namespace = "namespace";
				public const string Member = "member";
				public const string Members = "members";
				public const string Type = "type";
			}

			public static class IdValues
			{
				/// <summary>
				/// Ids begin with one of these prefixes, e.g. M:Ns.Cls.#ctor for a constructor.
				/// </summary>
				public const string NamespacePrefix = "N:";
				public const string TypePrefix = "T:";
				public const string MethodPrefix = "M:";
				public const string PropertyPrefix = "P:";
				public const string FieldPrefix = "F:";
				public const string EventPrefix = "E:";

				public const string ConstructorPostfix = "#ctor";
				public const string ConstructorStaticPostfix = "#cctor";
				public const string ArgumentReferencePostfix = "@";
			}

			public static class ParameterValues
			{
				public const string Out = "out";
				public const string Params = "params";
			}

			public static class SubSubgroupValues
			{
				public const string Operator = "operator";
			}

			public static class SubgroupValues
			{
				public const string Class = "class";
				public const string Structure = "structure";
				public const string Interface = "interface";
				public const string Delegate = "delegate";
				public const string Enumeration = "enumeration";
				public const string Constructor = "constructor";
				public const string Method = "method";
				public const string Property = "property";
				public const string Field = "field";
				public const string Event = "event";
			}

			public static class VisibilityValues
			{
				public const string Public = "public";
				public const string Assembly = "assembly";
				public const string Family = "family";
				/// <summary>
				/// Contains spaces, so it is compared as a whole value.
				/// </summary>
				public const string FamilyOrAssembly = "family or assembly";
				public const string Private = "private";
				public const string Protected = "protected";
			}
		}

		public static class Elements
		{
			public const string Assembly = "assembly";
			public const string Api = "api";
			public const string Apidata = "apidata";
			public const string Typedata = "typedata";
			public const string Memberdata = "memberdata";
			public const string Proceduredata = "proceduredata";
			public const string Member = "member";
			public const string Templates = "templates";
			public const string Template = "template";
			public const string Parameters = "parameters";
			public const string Parameter = "parameter";
			public const string Element = "element";
			public const string ElementsTag = "elements";

			public const string Family = "family";
			public const string Ancestors = "ancestors";
			public const string Type = "type";
			public const string Implements = "implements";
			public const string Containers = "containers";
			public const string Namespace = "namespace";
		}
	}
}
