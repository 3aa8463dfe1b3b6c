using System.Xml.Serialization;

namespace C1.D2H.Bits
{
    /// <summary>
    /// Enumenaration for priority of a download job.
    /// </summary>
    internal enum BG_JOB_PRIORITY
    {
        /// <summary>
        /// The transfer gets the 'transfer' threads. This should be used only if the transfer must take priority over all other work.
        /// </summary>
        BG_JOB_PRIORITY_FOREGROUND = 0,

        /// <summary>
        /// The transfer gets 'transfer' threads and done before NORMAL priority jobs.
        /// </summary>
        BG_JOB_PRIORITY_HIGH,

        /// <summary>
        /// The transfer gets the 'background' threads and its progress is bandwidth-throttled in relation to the count of 'transfer' thread transferring.
        /// </summary>
        BG_JOB_PRIORITY_NORMAL,

        /// <summary>
        /// The transfer only occurs when there is no NORMAL or higher priority transfers in queue and NO network activity on the interface for some threshold amount of time.
        /// </summary>
        BG_JOB_PRIORITY_LOW
    }

    /// <summary>
    /// Proxy setting for IE
    /// </summary>
    internal enum BG_JOB_PROXY_USAGE
    {
        /// <summary>
        /// Internet Explorer's in process proxy configuration should be used.
        /// </summary>
        BG_JOB_PROXY_USAGE_PRECONFIG = 0,
        /// <summary>
        /// No proxy should be used.
        /// </summary>
        BG_JOB_PROXY_USAGE_NO_PROXY,
        /// <summary>
        /// pList and pBypassList are valid; for a CODINIT_SPD server that does not have a list, 
        /// the string is "BITS_DEFER_TO_IE"; which implies that IInternetSecurityManager is used to determine 
        /// the appropriate proxy.
        /// </summary>
        BG_JOB_PROXY_USAGE_OVERRIDE
    }

}
