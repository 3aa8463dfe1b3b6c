// The team admin utility, the main program and the tests use the library's internal classes.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1D2HMultiuserAdmin")]
[assembly: InternalsVisibleTo("DocToHelp")]
[assembly: InternalsVisibleTo("D2H.Tests")]
