/*
 * Exposes a creatable COM object whose members are extern calls forwarded by the runtime to native
 * code. Projects and modules are named by BSTR paths and strings, and integer action codes choose
 * what a build does. Diagnostics arrive through the OnCompilerMessage event, and failing calls
 * surface as exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdaLia
{
    /// <summary>
    /// This class uses a different class identifier and a different event source interface from
    /// ExCompilerCoreClass, so each needs its own event handlers.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E4A23021-E215-4BB6-B333-EE1B4107838C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("ObdaLia._IExProjectCompilerEvents\0\0")]
    public class ExProjectCompilerClass : IExProjectCompiler, ExProjectCompiler, _IExProjectCompilerEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void LoadProject([In, MarshalAs(UnmanagedType.BStr)] string ProjectPath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SaveProject([In, MarshalAs(UnmanagedType.BStr)] string ProjectPath);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void BuildProject([In] int Action);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void BuildModule([In] int Action, [In, MarshalAs(UnmanagedType.BStr)] string ModuleName);
        /// <summary>
        /// Reports four version parts, the fourth named pRelease, and the two kernel getters below
        /// also take four.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void GetCompilerVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild, [Out] out int pRelease);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void GetMinimumKernelVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild, [Out] out int pRelease);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void GetLastKnownKernelVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild, [Out] out int pRelease);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLanguageComponents([In] int ComponentType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern int GetErrorCount();
        /// <summary>
        /// Returns a BSTR converted to a managed string, with no separate size output as
        /// ExCompilerCoreClass.GetOutput has.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AcquireOutput([In] int OutputType);
        /// <summary>
        /// Dispatch identifiers jump from 10 to 12 here. Late-bound callers match by number, so the
        /// values must stay as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int ModuleOutOfDate([In, MarshalAs(UnmanagedType.BStr)] string ModuleName);
        /// <summary>
        /// Returns an int and also fills a string through an out BSTR parameter, which the
        /// marshaler converts and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int ProjectOufOfDate([Out, MarshalAs(UnmanagedType.BStr)] out string ListOfModules);
        public virtual extern event _IExProjectCompilerEvents_OnCompilerMessageEventHandler OnCompilerMessage;
    }
}
