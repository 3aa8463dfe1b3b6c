/*
 * URL-add flags; ADDURL_FIRST equals ADDURL_ADDTOHISTORYANDCACHE, and ADDURL_Max is int.MaxValue.
 */
namespace IfacesEnumsStructsClasses
{
	public enum ADDURL_FLAG : int
	{
		ADDURL_ADDTOHISTORYANDCACHE = 0, ADDURL_FIRST = 0,
		ADDURL_ADDTOCACHE = 1,
		ADDURL_Max = 0x7FFFFFFF
	} // ADDURL_FLAG
}
