// Stand-in for the documentation tools' XslTransform.exe, written from the API-reference plug-in's scripts:
// "XslTransform.exe /xsl:"a.xsl" input [/xsl:"b.xsl"] /out:file [/arg:name=value]": the input is run through each
// transform in turn (System.Xml.Xsl), every one given the arguments. Errors are written as "Error: ..." lines, with
// exit code 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Xsl;

[assembly: AssemblyVersion("2.4.10520.1")]

namespace Microsoft.Ddue.Tools
{
	public static class XslTransformProgram
	{
		public static int Main(string[] args)
		{
			try
			{
				List<string> transforms = new List<string>();
				XsltArgumentList arguments = new XsltArgumentList();
				string input = null;
				string output = null;
				foreach (string arg in args)
				{
					if (arg.StartsWith("/xsl:"))
						transforms.Add(Environment.ExpandEnvironmentVariables(arg.Substring(5).Trim('"')));
					else if (arg.StartsWith("/out:"))
						output = arg.Substring(5).Trim('"');
					else if (arg.StartsWith("/arg:"))
					{
						string[] pair = arg.Substring(5).Split(new[] { '=' }, 2);
						arguments.AddParam(pair[0], string.Empty, pair.Length > 1 ? pair[1] : string.Empty);
					}
					else
						input = arg.Trim('"');
				}
				if (input == null || output == null || transforms.Count == 0)
					throw new ArgumentException("Usage: XslTransform /xsl:transform... input /out:file [/arg:name=value]");

				XmlDocument current = new XmlDocument();
				current.Load(input);
				foreach (string file in transforms)
				{
					XslCompiledTransform transform = new XslCompiledTransform();
					transform.Load(file, XsltSettings.TrustedXslt, new XmlUrlResolver());
					XmlDocument result = new XmlDocument();
					using (XmlWriter writer = result.CreateNavigator().AppendChild())
						transform.Transform(current, arguments, writer);
					current = result;
				}
				current.Save(output);
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error: " + ex.Message);
				return 1;
			}
		}
	}
}
