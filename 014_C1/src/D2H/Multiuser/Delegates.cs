/*
 * Callback types for operations, refreshed file versions and showing a form as dialog.
 */
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Multiuser
{
	public delegate void OperationHandler();

	internal delegate void RefreshHandler(FileInfo file, VersionInfo refreshedVersion);

	internal delegate DialogResult ShowDialog(Form form);
}
