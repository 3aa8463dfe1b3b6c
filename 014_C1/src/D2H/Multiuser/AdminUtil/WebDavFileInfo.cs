/*
 * Wraps one WebDAV file, built either from a path, settings and tracer or from an existing
 * transport.
 */
namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// WebDav file's properties.
	/// </summary>
	internal class WebDavFileInfo : WebDavResInfo
	{
		internal WebDavFileInfo(string path, TransportSettings settings, IErrorTracer tracer) :
			base(path, settings, tracer)
		{
		}

		internal WebDavFileInfo(FileTransport transport) : base(transport)
		{
		}
	}
}
