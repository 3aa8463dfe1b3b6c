using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("DocToHelp")]
[assembly: AssemblyCompany("VelteNor, a division of GrapeCity")]
[assembly: AssemblyCopyright("Copyright © VelteNor 2003-2010")]

[assembly: CLSCompliant(true)]

[assembly: Guid(  "1B2598FD-5906-4e1a-B063-C529BEA13D96" )]
[assembly: AssemblyVersion( "2010.1.0.520" )]

[assembly: AssemblyFileVersion( "2010.1.0.520" )]
[assembly: NeutralResourcesLanguageAttribute( "en" )]
// The project database tests (tests/D2H.Tests) use SmartDataSet, which is internal.
[assembly: InternalsVisibleTo("D2H.Tests")]
