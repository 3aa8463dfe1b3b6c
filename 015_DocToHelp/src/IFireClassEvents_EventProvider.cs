/*
 * Lets managed code subscribe to four COM events (abort, build message, build progress, build end)
 * raised by the object passed to the constructor. That object must implement
 * IConnectionPointContainer. Init looks up the connection point lazily, on the first add call.
 * Each added handler gets its own sink helper, advised separately and kept with its cookie in a
 * shared list. Remove calls unadvise the first helper whose delegate equals the handler and
 * release the connection point once the list empties, so a later add looks it up again. All add
 * and remove calls lock on the provider itself.
 */
namespace DocToHelp
{
	using System;
using System.Collections;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	internal sealed partial class IFireClassEvents_EventProvider : IFireClassEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor from the source object; Init asks it for the connection point
		/// each time the provider reconnects.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One sink helper per add, in order of addition; null before the first add and again after
		/// the last helper is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null until the first add and after the last remove; the add methods test it to decide
		/// whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint ppCP = null;
			// These 16 bytes form the ID of the outgoing interface whose connection point
			// FindConnectionPoint is asked to return.
			Guid riid = new Guid(new byte[] { 0x9f, 0x37, 0xde, 0x1c, 0xed, 5, 0x60, 0x48, 0x90, 0x6f, 0x63, 0x14, 110, 70, 0x45, 6 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			this.m_ConnectionPoint = ppCP;
			// A fresh list is made here, so helpers are tracked only while a connection point is
			// held.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnAbort(IFireClassEvents_OnAbortEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Each handler gets its own helper and cookie; adding two handlers makes two
				// Advise calls and two list entries.
				IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = new IFireClassEvents_SinkHelper();
				int dwCookie = 0;
				// Advise registers the helper with the source and returns the cookie that Unadvise
				// needs later.
				this.m_ConnectionPoint.Advise(iFireClassEvents_SinkHelper, out dwCookie);
				iFireClassEvents_SinkHelper.m_dwCookie = dwCookie;
				// The helper is new, so its delegate field starts null and Combine leaves only
				// this handler in it.
				iFireClassEvents_SinkHelper.m_OnAbortDelegate = (IFireClassEvents_OnAbortEventHandler) Delegate.Combine(iFireClassEvents_SinkHelper.m_OnAbortDelegate, handler);
				this.m_aEventSinkHelpers.Add(iFireClassEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Removes at most one subscription, the first in list order whose delegate equals the
		/// handler; an unknown handler, or a call while the list is null, does nothing.
		/// </summary>
		public void remove_OnAbort(IFireClassEvents_OnAbortEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// count is read before RemoveAt, so it equals 1 only when the helper being
					// removed is the last one. Example: after two adds, the first remove sees
					// count 2 and keeps the connection; the second sees count 1 and releases it.
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = (IFireClassEvents_SinkHelper) this.m_aEventSinkHelpers[i];
						// Helpers added for other events hold null in this field and are skipped
						// by the null test.
						if ((iFireClassEvents_SinkHelper.m_OnAbortDelegate != null) && iFireClassEvents_SinkHelper.m_OnAbortDelegate.Equals((IFireClassEvents_OnAbortEventHandler) handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							// The cookie saved by add tells the source which helper to stop
							// calling.
							this.m_ConnectionPoint.Unadvise(iFireClassEvents_SinkHelper.m_dwCookie);
							if (count == 1)
							{
								// With no helpers left, the connection point is released and both
								// fields are cleared, which sends the next add through Init again.
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnAbort, storing the handler in the helper's build message field.
		/// </summary>
		public void add_OnBuildMessage(IFireClassEvents_OnBuildMessageEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = new IFireClassEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iFireClassEvents_SinkHelper, out dwCookie);
				iFireClassEvents_SinkHelper.m_dwCookie = dwCookie;
				iFireClassEvents_SinkHelper.m_OnBuildMessageDelegate = (IFireClassEvents_OnBuildMessageEventHandler) Delegate.Combine(iFireClassEvents_SinkHelper.m_OnBuildMessageDelegate, handler);
				this.m_aEventSinkHelpers.Add(iFireClassEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_OnAbort, matching on the build message field.
		/// </summary>
		public void remove_OnBuildMessage(IFireClassEvents_OnBuildMessageEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = (IFireClassEvents_SinkHelper) this.m_aEventSinkHelpers[i];
						if ((iFireClassEvents_SinkHelper.m_OnBuildMessageDelegate != null) && iFireClassEvents_SinkHelper.m_OnBuildMessageDelegate.Equals((IFireClassEvents_OnBuildMessageEventHandler) handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iFireClassEvents_SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnAbort, using the build progress field.
		/// </summary>
		public void add_OnBuildProgress(IFireClassEvents_OnBuildProgressEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = new IFireClassEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iFireClassEvents_SinkHelper, out dwCookie);
				iFireClassEvents_SinkHelper.m_dwCookie = dwCookie;
				iFireClassEvents_SinkHelper.m_OnBuildProgressDelegate = (IFireClassEvents_OnBuildProgressEventHandler) Delegate.Combine(iFireClassEvents_SinkHelper.m_OnBuildProgressDelegate, handler);
				this.m_aEventSinkHelpers.Add(iFireClassEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_OnAbort, matching on the build progress field.
		/// </summary>
		public void remove_OnBuildProgress(IFireClassEvents_OnBuildProgressEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = (IFireClassEvents_SinkHelper) this.m_aEventSinkHelpers[i];
						if ((iFireClassEvents_SinkHelper.m_OnBuildProgressDelegate != null) && iFireClassEvents_SinkHelper.m_OnBuildProgressDelegate.Equals((IFireClassEvents_OnBuildProgressEventHandler) handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iFireClassEvents_SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnAbort, using the build end field.
		/// </summary>
		public void add_OnBuildEnd(IFireClassEvents_OnBuildEndEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = new IFireClassEvents_SinkHelper();
				int dwCookie = 0;
				this.m_ConnectionPoint.Advise(iFireClassEvents_SinkHelper, out dwCookie);
				iFireClassEvents_SinkHelper.m_dwCookie = dwCookie;
				iFireClassEvents_SinkHelper.m_OnBuildEndDelegate = (IFireClassEvents_OnBuildEndEventHandler) Delegate.Combine(iFireClassEvents_SinkHelper.m_OnBuildEndDelegate, handler);
				this.m_aEventSinkHelpers.Add(iFireClassEvents_SinkHelper);
			}
		}

		/// <summary>
		/// Same steps as remove_OnAbort, matching on the build end field.
		/// </summary>
		public void remove_OnBuildEnd(IFireClassEvents_OnBuildEndEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						IFireClassEvents_SinkHelper iFireClassEvents_SinkHelper = (IFireClassEvents_SinkHelper) this.m_aEventSinkHelpers[i];
						if ((iFireClassEvents_SinkHelper.m_OnBuildEndDelegate != null) && iFireClassEvents_SinkHelper.m_OnBuildEndDelegate.Equals((IFireClassEvents_OnBuildEndEventHandler) handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(iFireClassEvents_SinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
								break;
							}
							break;
						}
					}
				}
			}
		}

		public IFireClassEvents_EventProvider(object container)
		{
			// The cast throws InvalidCastException if container lacks IConnectionPointContainer;
			// no connection is made until the first add.
			this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
		}

		public void Dispose()
		{
			// If Release throws, the next line does not run and finalization stays enabled.
			this.Release();
			GC.SuppressFinalize(this);
		}
	}
}
