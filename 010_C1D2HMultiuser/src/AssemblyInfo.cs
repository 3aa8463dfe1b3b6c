// The tests drive the utility's own code.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("D2H.Tests")]
