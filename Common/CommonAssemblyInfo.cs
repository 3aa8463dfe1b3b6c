// The shared copies are internal classes of each original assembly: every part that uses them sees them.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("D2HRunner")]
[assembly: InternalsVisibleTo("C1D2HCHMConverter")]
[assembly: InternalsVisibleTo("C1D2HUpdater")]
[assembly: InternalsVisibleTo("C1D2HMLGui")]
[assembly: InternalsVisibleTo("DocToHelpXet")]
[assembly: InternalsVisibleTo("C1D2HRunTime")]
[assembly: InternalsVisibleTo("C1D2HXmlSource")]
[assembly: InternalsVisibleTo("C1D2HRTFConverter")]
[assembly: InternalsVisibleTo("C1D2HSandcastle")]
[assembly: InternalsVisibleTo("C1D2HMultiuserAdmin")]
[assembly: InternalsVisibleTo("C1D2HXMLTransform")]
[assembly: InternalsVisibleTo("DocToHelp")]
[assembly: InternalsVisibleTo("C1D2HMultiuser")]
[assembly: InternalsVisibleTo("Interop.DocToHelp")]
[assembly: InternalsVisibleTo("D2H.Tests")]
[assembly: InternalsVisibleTo("C1D2HE")]
