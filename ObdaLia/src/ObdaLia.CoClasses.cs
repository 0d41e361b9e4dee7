using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ObdaLia
{
    /// <summary>
    /// The creatable face of the compiler's core object: <c>new ExCompilerCore()</c> creates
    /// <see cref="ExCompilerCoreClass"/> through COM.
    /// </summary>
    [ComImport]
    [Guid("71F00448-A2D4-4B35-99DD-80322B488CBF")]
    [CoClass(typeof(ExCompilerCoreClass))]
    public interface ExCompilerCore : IExCompilerCore, _IExCompilerCoreEvents_Event
    {
    }

    /// <summary>
    /// The creatable face of the project compiler: <c>new ExProjectCompiler()</c> creates
    /// <see cref="ExProjectCompilerClass"/> through COM.
    /// </summary>
    [ComImport]
    [Guid("6C4FBB5B-BCCB-4357-B12A-AA6C3388B228")]
    [CoClass(typeof(ExProjectCompilerClass))]
    public interface ExProjectCompiler : IExProjectCompiler, _IExProjectCompilerEvents_Event
    {
    }

    /// <summary>
    /// Managed event face of the core events; the runtime routes add and remove to
    /// <see cref="_IExCompilerCoreEvents_EventProvider"/>.
    /// </summary>
    [ComEventInterface(typeof(_IExCompilerCoreEvents), typeof(_IExCompilerCoreEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IExCompilerCoreEvents_Event
    {
        event _IExCompilerCoreEvents_OnCompilerMessageEventHandler OnCompilerMessage;
    }

    /// <summary>
    /// Managed event face of the project events; the runtime routes add and remove to
    /// <see cref="_IExProjectCompilerEvents_EventProvider"/>.
    /// </summary>
    [ComEventInterface(typeof(_IExProjectCompilerEvents), typeof(_IExProjectCompilerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IExProjectCompilerEvents_Event
    {
        event _IExProjectCompilerEvents_OnCompilerMessageEventHandler OnCompilerMessage;
    }

    internal sealed partial class _IExCompilerCoreEvents_EventProvider
    {
        event _IExCompilerCoreEvents_OnCompilerMessageEventHandler _IExCompilerCoreEvents_Event.OnCompilerMessage
        {
            add { add_OnCompilerMessage(value); }
            remove { remove_OnCompilerMessage(value); }
        }

#pragma warning disable CS0465
        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IExCompilerCoreEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    if (Marshal.IsComObject(this.m_ConnectionPoint))
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
#pragma warning restore CS0465
    }

    internal sealed partial class _IExProjectCompilerEvents_EventProvider
    {
        event _IExProjectCompilerEvents_OnCompilerMessageEventHandler _IExProjectCompilerEvents_Event.OnCompilerMessage
        {
            add { add_OnCompilerMessage(value); }
            remove { remove_OnCompilerMessage(value); }
        }

#pragma warning disable CS0465
        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IExProjectCompilerEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    if (Marshal.IsComObject(this.m_ConnectionPoint))
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
#pragma warning restore CS0465
    }
}
