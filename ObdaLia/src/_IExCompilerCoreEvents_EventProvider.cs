/*
 * Connects .NET handlers for OnCompilerMessage to a COM event source through its connection point.
 * The connection point is found lazily on the first add. Each handler gets its own advised sink
 * helper, which is kept in a list with its cookie. Removing the last handler releases the
 * connection point and drops the list, so a later add calls Init again.
 */
using ObdaLia;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ObdaLia
{
	internal sealed partial class _IExCompilerCoreEvents_EventProvider : _IExCompilerCoreEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				238,
				236,
				241,
				133,
				127,
				126,
				119,
				65,
				140,
				3,
				4,
				253,
				69,
				23,
				131,
				191
			});
			// Init runs only when m_ConnectionPoint is null, so this lookup repeats after the last
			// handler has been removed.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			this.m_ConnectionPoint = pCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnCompilerMessage(_IExCompilerCoreEvents_OnCompilerMessageEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IExCompilerCoreEvents_SinkHelper sinkHelper = new _IExCompilerCoreEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise returns the cookie that Unadvise needs later, so the cookie is stored on
				// the helper.
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnCompilerMessageDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnCompilerMessage(_IExCompilerCoreEvents_OnCompilerMessageEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if (index < count)
					{
						while (true)
						{
							_IExCompilerCoreEvents_SinkHelper sinkHelper = (_IExCompilerCoreEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnCompilerMessageDelegate != null)
							{
								// Delegate equality compares target and method, and only the first
								// matching helper is removed.
								if (sinkHelper.m_OnCompilerMessageDelegate.Equals(handler))
								{
									this.m_aEventSinkHelpers.RemoveAt(index);
									this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									// count was read before RemoveAt, so a count of 1 means the
									// list is now empty and the connection point is released.
									if (count > 1)
									{
										break;
									}
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
									break;
								}
							}
							index++;
							if (index >= count)
							{
								break;
							}
						}
					}
				}
			}
		}

		public _IExCompilerCoreEvents_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
