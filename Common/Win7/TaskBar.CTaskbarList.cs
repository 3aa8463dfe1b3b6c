using System.Runtime.InteropServices;

namespace C1.Util.Win7
{
    internal partial class TaskBar
    {
        /// <summary>
        /// The shell's taskbar list coclass that the constructor creates and casts to ITaskbarList4.
        /// </summary>
        [ComImport]
        [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
        [ClassInterface(ClassInterfaceType.None)]
        private class CTaskbarList
        {
        }
    }
}
