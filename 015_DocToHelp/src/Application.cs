using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The application's coclass interface: IDocToHelp plus the build events. CoClass lets callers
    /// write new Application(), which creates an ApplicationClass.
    /// </summary>
    [ComImport]
    [Guid("88E9C553-E0A8-4C95-90F9-08885E241339")]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : IDocToHelp, IFireClassEvents_Event
    {
    }

    /// <summary>
    /// Managed view of the IFireClassEvents source interface: each event is joined to the server's
    /// connection point by IFireClassEvents_EventProvider.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType((short)16)]
    [ComEventInterface(typeof(IFireClassEvents), typeof(IFireClassEvents_EventProvider))]
    public interface IFireClassEvents_Event
    {
        event IFireClassEvents_OnAbortEventHandler OnAbort;
        event IFireClassEvents_OnBuildMessageEventHandler OnBuildMessage;
        event IFireClassEvents_OnBuildProgressEventHandler OnBuildProgress;
        event IFireClassEvents_OnBuildEndEventHandler OnBuildEnd;
    }

    internal sealed partial class IFireClassEvents_EventProvider
    {
        event IFireClassEvents_OnAbortEventHandler IFireClassEvents_Event.OnAbort { add { add_OnAbort(value); } remove { remove_OnAbort(value); } }
        event IFireClassEvents_OnBuildMessageEventHandler IFireClassEvents_Event.OnBuildMessage { add { add_OnBuildMessage(value); } remove { remove_OnBuildMessage(value); } }
        event IFireClassEvents_OnBuildProgressEventHandler IFireClassEvents_Event.OnBuildProgress { add { add_OnBuildProgress(value); } remove { remove_OnBuildProgress(value); } }
        event IFireClassEvents_OnBuildEndEventHandler IFireClassEvents_Event.OnBuildEnd { add { add_OnBuildEnd(value); } remove { remove_OnBuildEnd(value); } }

        /// <summary>
        /// Ends every connection this provider made (what Dispose and the finalizer do): each sink
        /// helper is unadvised by its cookie and the connection point is released.
        /// </summary>
        private void Release()
        {
            lock (this)
            {
                try
                {
                    if (this.m_ConnectionPoint == null)
                        return;
                    foreach (IFireClassEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
                catch (System.Exception)
                {
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }

        ~IFireClassEvents_EventProvider()
        {
            this.Release();
        }
    }
}
