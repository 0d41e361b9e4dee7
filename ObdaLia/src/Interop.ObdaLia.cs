/*
 * Two COM event sinks, each implementing a compiler events interface and forwarding every incoming
 * OnCompilerMessage call to the delegate stored in its public field. Both start with no delegate
 * and a zero cookie; callers set these fields after construction.
 */
namespace ObdaLia
{
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// ClassInterfaceType.None exposes only the implemented events interface to COM, and FHidden
	/// hides the class from type library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IExProjectCompilerEvents_SinkHelper : _IExProjectCompilerEvents
	{
		
		public _IExProjectCompilerEvents_OnCompilerMessageEventHandler m_OnCompilerMessageDelegate;
		
		public int m_dwCookie;
		
		public void OnCompilerMessage(int nFileId, [In] int nRow, [In] int nCol, [In] int nError, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage, [In, MarshalAs(UnmanagedType.BStr)] string bstrSource)
		{
			// Without an assigned delegate the message is dropped, so no NullReferenceException
			// reaches the COM caller.
			if ((m_OnCompilerMessageDelegate != null))
			{
				m_OnCompilerMessageDelegate(nFileId, nRow, nCol, nError, bstrMessage, bstrSource);
			}
		}
		
		internal _IExProjectCompilerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnCompilerMessageDelegate = null;
		}
	}
	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IExCompilerCoreEvents_SinkHelper : _IExCompilerCoreEvents
	{
		
		public _IExCompilerCoreEvents_OnCompilerMessageEventHandler m_OnCompilerMessageDelegate;
		
		public int m_dwCookie;
		
		/// <summary>
		/// Forwards like the project sink, but carries only row, column and message.
		/// </summary>
		public void OnCompilerMessage(int nRow, int nCol, [In, MarshalAs(UnmanagedType.BStr)] string bstrMessage)
		{
			if ((m_OnCompilerMessageDelegate != null))
			{
				m_OnCompilerMessageDelegate(nRow, nCol, bstrMessage);
			}
		}
		
		internal _IExCompilerCoreEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnCompilerMessageDelegate = null;
		}
	}
}
