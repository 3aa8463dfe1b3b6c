using System.Reflection;

using C1.Util;

#region Assembly attributes

[assembly: AssemblyTitle("Doc-To-Help")]
[assembly: AssemblyDescription("Doc-To-Help Enterprise for creating HTML help")]
[assembly: AssemblyConfiguration("Retail")]
[assembly: AssemblyCompany("ElneRel")]
[assembly: AssemblyProduct("VelteNor Doc-To-Help Enterprise 2010")]
[assembly: AssemblyCopyright("Copyright © 1987-2010 GrapeCity, Inc. All rights reserved.")]
[assembly: AssemblyTrademark("ElneRel")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("2010.1.0.520")]

#endregion	
