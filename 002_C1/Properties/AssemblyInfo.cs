// The WinHelp converter builds on this assembly's converter classes (project database, RoboHelp project).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1D2HRTFConverter")]
[assembly: InternalsVisibleTo("D2H.Tests")]
