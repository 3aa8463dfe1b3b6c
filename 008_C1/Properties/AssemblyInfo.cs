using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("D2H.Tests")]
