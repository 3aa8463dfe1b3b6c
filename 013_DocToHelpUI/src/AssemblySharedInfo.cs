using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
//
// Version identifers for this assembly.
//
[assembly: System.Runtime.InteropServices.Guid("6393B4BC-803A-43bc-B6E9-8EACDE034475")]
[assembly: System.Reflection.AssemblyVersion("2010.1.0.520")]
[assembly: System.Reflection.AssemblyFileVersion("2010.1.0.520")]
