// Stand-in for the WebDAV client library Independentsoft.Webdav.
namespace Independentsoft.Webdav { internal class Placeholder { } }
