// The API-reference plug-in builds on this plug-in's internal helpers (C1.D2H.XmlSource.Utils).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1D2HSandcastle")]
