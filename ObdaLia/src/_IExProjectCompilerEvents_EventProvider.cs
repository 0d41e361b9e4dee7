/*
 * Bridges OnCompilerMessage callbacks from a COM object, reached through its
 * IConnectionPointContainer, to .NET delegates. No connection point is held until the first
 * handler is added. Every add then advises a fresh sink helper and keeps it, with its cookie, in
 * m_aEventSinkHelpers. When the only remaining handler is removed, the connection point is
 * released and the list is set to null, so the next add runs Init once more.
 */
using ObdaLia;
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace ObdaLia
{
	internal sealed partial class _IExProjectCompilerEvents_EventProvider : _IExProjectCompilerEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;

		private ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			IConnectionPoint pCP = null;
			Guid riid = new Guid(new byte[16]
			{
				158,
				83,
				56,
				156,
				195,
				177,
				62,
				66,
				175,
				0,
				250,
				146,
				158,
				98,
				175,
				6
			});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
			this.m_ConnectionPoint = pCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnCompilerMessage(_IExProjectCompilerEvents_OnCompilerMessageEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IExProjectCompilerEvents_SinkHelper sinkHelper = new _IExProjectCompilerEvents_SinkHelper();
				int pdwCookie = 0;
				// The cookie from Advise identifies this subscription and is passed to Unadvise
				// when the handler is removed.
				this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_OnCompilerMessageDelegate = handler;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnCompilerMessage(_IExProjectCompilerEvents_OnCompilerMessageEventHandler handler)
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
							_IExProjectCompilerEvents_SinkHelper sinkHelper = (_IExProjectCompilerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
							if (sinkHelper.m_OnCompilerMessageDelegate != null)
							{
								// A handler added twice has two helpers, and each remove call
								// takes out just the first one found.
								if (sinkHelper.m_OnCompilerMessageDelegate.Equals(handler))
								{
									this.m_aEventSinkHelpers.RemoveAt(index);
									this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
									if (count > 1)
									{
										break;
									}
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									// With the list null, a remove before the next add does
									// nothing.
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

		public _IExProjectCompilerEvents_EventProvider(object pContainer)
		{
			// The cast throws InvalidCastException if pContainer does not implement
			// IConnectionPointContainer.
			this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
		}

		public void Dispose()
		{
			this.Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
