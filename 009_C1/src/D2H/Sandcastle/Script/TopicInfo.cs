/*
 * TopicInfo pairs a help topic with its reflection API id and derives names from both the id
 * string and the reflection XML found through DocumentInfo's ReflectionDictionary. The long name
 * comes from the id text alone, and the short name comes from the reflection element; both are
 * computed once in the constructor. Method arguments are parsed only on first access of MethodArgs
 * and then cached. MethodArgumentInfo turns one argument token plus its optional parameter element
 * into a type name and out/ref/params/generic flags.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using C1.D2H.Sandcastle.Xml;
using DocToHelp;

using ReflectionApiWrapper = C1.D2H.Sandcastle.Xml.ReflectionApiWrapper;

namespace C1.D2H.Sandcastle.Script
{
	internal class TopicInfo
	{
		private DocumentInfo _documentInfo;
		private int _id;
		private int _TOCLevel;
		private int _Order;
		private string _apiID;
		private string _shortName;
		private string _longName;
		private MethodArgumentInfo[] _methodArgs;
		private bool _initMethodArgs;
		public TopicInfo(string apiID, Topic topic, DocumentInfo documentInfo)
		{
			_id = topic.ID;
			_TOCLevel = topic.TOCLevel;
			_Order = topic.Order;
			_apiID = apiID;
			_documentInfo = documentInfo;

			_longName = GetLongName();
			_shortName = GetShortName();
		}
		/// <summary>
		/// Example: "M:N.C`2.Do(System.Int32)" loses its two-character prefix and argument list to
		/// become "N.C`2.Do", then the generic arity is cut to give "N.C.Do". Likewise
		/// "M:N.C.#ctor" becomes "N.C".
		/// </summary>
		private string GetLongName()
		{
			string s = _apiID.Substring(2); //eval id

			int index = s.LastIndexOf('(');
			if (index > 0)
				s = s.Remove(index);
			//conv name in internal form "<simple_type_1>.<simple_type_2>`<arg_num>.<...>"
			//to name in intelesense form "<simple_type_1>.<simple_type_2>.<...>"
			index = 0;
			while (index < s.Length)
			{
				// Each pass searches from the start again; index only drives the loop condition. A
				// '`' with no '.' after it cuts to the end, e.g. "N.C`1" becomes "N.C".
				index = s.IndexOf('`');
				if (index < 0)
					break;

				int i = s.IndexOf('.', index + 1);
				if (i < 0)
					s = s.Remove(index);
				else
					s = s.Remove(index, i - index);
				index = i + 1;
			}
			// remove '#ctor' or '#cctor' from class names
			index = s.LastIndexOf(".#ctor");
			if (index >= 0)
				s = s.Remove(index);
			else
			{
				index = s.LastIndexOf(".#cctor");
				if (index >= 0)
					s = s.Remove(index);
			}

			return s; //eval long name
		}
		/// <summary>
		/// Uses the reflection element instead of the id. A name without a '.' is returned whole.
		/// Methods return the part after the last '.', and constructors return the name of the
		/// containing element found in the dictionary. Every other case, and a container that is
		/// not found, returns null.
		/// </summary>
		private string GetShortName()
		{
			//!Try to eval shortname with its reflection id
			XmlElement apiElem = ApiElement;
			if (apiElem == null)
				return null;

			ReflectionApiWrapper rapi = new ReflectionApiWrapper();
			rapi.Element = apiElem;

			string longName = rapi.Name; //eval long name
			int index = longName.LastIndexOf('.'); //index of last '.'
			if (index < 0)
				return longName; //same short name

			switch (rapi.Subgroup)
			{
				case "method":
					return longName.Substring(index + 1);
				case "constructor":
					string constructorElemID = rapi.GetSingleContainerID();
					XmlElement constructorElem = _documentInfo.ReflectionDictionary[constructorElemID];
					if (constructorElem == null)
						break;

					rapi.Element = constructorElem;
					return rapi.Name;
				default:
					break;
			}
			return null;
		}
		/// <summary>
		/// With no '(' in the id, delegates, methods and constructors get an empty array, and any
		/// other subgroup gets null. Otherwise, "M:N.C.Do(System.Int32,System.String)" yields
		/// "System.Int32,System.String", split into two arguments that are matched to the parameter
		/// elements by position.
		/// </summary>
		private MethodArgumentInfo[] GetMethodArgs()
		{
			//!Try to eval method args with its reflection id
			int index = _apiID.LastIndexOf('(');
			if (index < 0)
			{
				ReflectionApiWrapper rapi = new ReflectionApiWrapper();
				rapi.Element = ApiElement;
				switch (rapi.Subgroup)
				{
					case "delegate":
					case "method":
					case "constructor":
						return new MethodArgumentInfo[0]; //method with no arguments
					default:
						return null; //may seems method with no arguments, but this isn't
				}
			}
			// Takes everything between the last '(' and the final character, assuming the id ends
			// with ')'.
			string s = _apiID.Substring(index + 1, _apiID.Length - index - 2);
			string[] args = SplitArgs(s);
			MethodArgumentInfo[] methodArgs = new MethodArgumentInfo[args.Length];
			XmlNodeList argElements = ApiElement.SelectNodes("parameters/parameter");
			for (int i = 0; i < methodArgs.Length; i++)
				methodArgs[i] = new MethodArgumentInfo(args[i], argElements[i] as XmlElement);
			return methodArgs;
		}
		/// <summary>
		/// Commas inside {} or [] belong to generic arguments or array bounds and do not split. For
		/// example, "D{System.String,System.Int32},System.Int32[0:,0:]" gives two parts, and an
		/// empty string gives one empty part.
		/// </summary>
		private static string[] SplitArgs(string s)
		{
			List<string> args = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '{' || c == '[')
					depth++;
				else if (c == '}' || c == ']')
					depth--;
				else if (c == ',' && depth == 0)
				{
					args.Add(s.Substring(start, i - start));
					start = i + 1;
				}
			}
			args.Add(s.Substring(start));
			return args.ToArray();
		}
		public int ID
		{
			get { return _id; }
		}
		public int TOCLevel
		{
			get { return _TOCLevel; }
		}
		public int Order
		{
			get { return _Order; }
		}
		public string ApiID
		{
			get { return _apiID; }
		}
		public DocumentInfo DocumentInfo
		{
			get { return _documentInfo; }
		}
		public XmlElement ApiElement
		{
			get { return _documentInfo.ReflectionDictionary[_apiID]; }
		}
		public string ShortName
		{
			get { return _shortName; }
		}
		public string LongName
		{
			get { return _longName; }
		}
		public MethodArgumentInfo[] MethodArgs
		{
			get
			{
				// A separate flag lets a null result be cached too, so GetMethodArgs runs at most
				// once.
				if (_initMethodArgs)
					return _methodArgs;
				_initMethodArgs = true;
				_methodArgs = GetMethodArgs();
				return _methodArgs;
			}
		}
	}

	internal class MethodArgumentInfo
	{
		private string _typeName;
		private bool _isOut;
		private bool _isRef;
		private bool _isParams;
		private int _templateNumber = -1;
		public MethodArgumentInfo(string argText, XmlElement parameterElement)
		{
			_typeName = argText;

			// A type name of "`n" or "``n" marks a generic parameter; the leading digits n are
			// stored as the template number.
			if (_typeName[0] == '`')
			{
				// One and two backticks give the same number here, so a type's and a method's
				// generic parameter with the same index cannot be told apart.
				_typeName = _typeName.TrimStart('`');
				int n = 0;
				while (n < _typeName.Length && char.IsDigit(_typeName[n]))
					n++;
				_templateNumber = int.Parse(_typeName.Substring(0, n));
			}

			// A trailing '@' marks a by-reference argument. Out parameters carry it too, so Ref is
			// set only when the parameter element does not say out. For example, "System.Int32@"
			// with out="true" gives Out true and Ref false.
			bool isRef = _typeName.EndsWith("@");
			if (isRef)
				_typeName = _typeName.Remove(_typeName.Length - 1);

			// Without a parameter element, Out, Ref and Params all stay false, even if '@' was
			// present.
			if (parameterElement != null)
			{
				string attr;
				attr = parameterElement.GetAttribute("out");
				_isOut = (attr == "true");

				_isRef = (isRef && !_isOut);

				attr = parameterElement.GetAttribute("params");
				_isParams = (attr == "true");
			}
		}
		public string TypeName
		{
			get { return _typeName; }
		}
		public bool Out
		{
			get { return _isOut; }
		}
		public bool Ref
		{
			get { return _isRef; }
		}
		public bool Params
		{
			get { return _isParams; }
		}
		public bool IsTemplated
		{
			get { return _templateNumber >= 0; }
		}
		public int TemplateNumber
		{
			get { return _templateNumber; }
		}
	}
}
