// The transforms' internal constants are used by the main program, which builds no copy of its own.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DocToHelp")]
[assembly: InternalsVisibleTo("D2H.Tests")]
