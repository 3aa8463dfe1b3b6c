/*
 * Names two Win32 window message codes as enum values.
 */
using System.Windows.Forms;

namespace PropControls
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public enum Msg
	{
		WM_PAINT	= 0x000F,
		WM_ENABLE	= 0x000A,
	}
}
