// The tests drive the plug-in's visibility filters and work folder directly (internal).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("D2H.Tests")]
