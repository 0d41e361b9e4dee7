/*
 * Exposes a creatable COM object to managed callers. Every member is an extern InternalCall with
 * no managed body, so the runtime forwards each call to the native object and marshals the
 * arguments. The class holds no fields, so all settings and accumulated lists live in the COM
 * object between calls. Integer settings, BSTR strings and out parameters are the only data
 * passed. A failing HRESULT surfaces as an exception rather than a return value. Diagnostics reach
 * callers through the OnCompilerMessage event, which the runtime wires to the object's event
 * source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ObdaLia
{
    /// <summary>
    /// The Guid is the class identifier used to create the native object, and FCanCreate marks the
    /// class as creatable. ClassInterfaceType.None means no class interface is generated, so
    /// callers reach members through the implemented interfaces. ComSourceInterfaces takes a list
    /// of event interface names separated and terminated by null characters, which is why the
    /// string ends in two of them.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("76F77DCE-613F-4867-BA9B-72E48789ECB8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("ObdaLia._IExCompilerCoreEvents\0\0")]
    public class ExCompilerCoreClass : IExCompilerCore, ExCompilerCore, _IExCompilerCoreEvents_Event
    {
        /// <summary>
        /// The native side writes all four out ints, so callers pass uninitialized variables.
        /// DispId 1 is the dispatch identifier that late-bound callers use, so renumbering any
        /// member here changes which native method they reach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void GetCompilerVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild, [Out] out int pSubBuild);
        /// <summary>
        /// Reports three parts, not the four of GetCompilerVersion, so version comparisons between
        /// the two must ignore pSubBuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void GetMinimumKernelVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void GetLastKnownKernelVersion([Out] out int pMajor, [Out] out int pMinor, [Out] out int pBuild);
        /// <summary>
        /// Takes the same three-part shape as the two kernel getters, so values read from either
        /// can be passed straight back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetTargetKernelVersion([In] int Major, [In] int Minor, [In] int Build);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetTargetDevicePort([In] int PortNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SetEventNumber([In] int EvtNumber);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetDeviceNVRamSize([In] int TotalByteCount);
        /// <summary>
        /// Offset and usable byte count travel as separate 32-bit ints. GetNVRamAllocation later
        /// reports an offset and a byte count used, through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void SetNVRamAllocation([In] int NVRamOffset, [In] int NVRamBytesUsable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetCompilerFlags([In] int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetCompilerFlagsEx([In] int FlagsEx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetDebugLevel([In] int DebugLevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void SetOptimizationLevel([In] int OptimizationLevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetMaxScriptedWaitCount([In] int MaxWaitCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void SetActiveWaitDelays([In] int ScriptedWaits, [In] int ScheduledWaits, [In] int MonitorWaits);
        /// <summary>
        /// Each string is marshaled as a BSTR. The runtime allocates a native copy for the duration
        /// of the call and releases it afterwards, so the managed string is not retained by this
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void AddStringLiteralAlias([In, MarshalAs(UnmanagedType.BStr)] string Alias, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Takes no arguments. Whatever it clears is state held by the native object, since this
        /// wrapper keeps none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void ClearStringLiteralAliasList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void AddSISInitCommand([In, MarshalAs(UnmanagedType.BStr)] string Command);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void ClearSISInitCommandList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void AddPrecompilerMacro([In, MarshalAs(UnmanagedType.BStr)] string Alias, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void RemovePrecompilerMacro([In, MarshalAs(UnmanagedType.BStr)] string Alias);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void ClearPrecompilerMacroList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void AddHeaderComment([In, MarshalAs(UnmanagedType.BStr)] string CommentString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern void ClearHeaderCommentList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void ClearSMData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void AddSMString([In, MarshalAs(UnmanagedType.BStr)] string SMString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void AddSMInt([In, MarshalAs(UnmanagedType.BStr)] string SMLabel, [In] int SMValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void AddSMHex([In, MarshalAs(UnmanagedType.BStr)] string SMLabel, [In] int SMValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void AddSMCommand();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void AddSMWaitCommand([In, MarshalAs(UnmanagedType.BStr)] string SMLabel, [In] int WaitValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void AddSMValueCheckCommand([In, MarshalAs(UnmanagedType.BStr)] string SMLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void AddSMAction([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void AddSMQuery();
        /// <summary>
        /// Ten positional parameters mix ints and BSTRs. Marshaling matches them by position and
        /// type, so swapping two int arguments compiles silently but sends the wrong values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        public virtual extern void AddSMCondition([In] int TestType, [In] int ValueType, [In, MarshalAs(UnmanagedType.BStr)] string Test1Label, [In] int Test1InitValue, [In, MarshalAs(UnmanagedType.BStr)] string Test2Label, [In] int Test2InitValue, [In] int ParseMode, [In] int ParseValue, [In, MarshalAs(UnmanagedType.BStr)] string ParseTag, [In] int Reserved);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void AddSMEmail([In, MarshalAs(UnmanagedType.BStr)] string MailSISCStr, [In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void AddSMActionList([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue, [In, MarshalAs(UnmanagedType.BStr)] string RepeatGuardLabel, [In] int RepeatGuardValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void AddSMEmailList([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue, [In, MarshalAs(UnmanagedType.BStr)] string RepeatGuardLabel, [In] int RepeatGuardValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void AddSMMonitor([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue, [In, MarshalAs(UnmanagedType.BStr)] string RepeatGuardLabel, [In] int RepeatGuardValue, [In] int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void AddSMMilestone([In, MarshalAs(UnmanagedType.BStr)] string TimeValueLabel, [In] int TimeValue, [In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void AddSMSchedule([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue, [In, MarshalAs(UnmanagedType.BStr)] string RepeatGuardLabel, [In] int RepeatGuardValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void AddSMPeriodicSchedule([In, MarshalAs(UnmanagedType.BStr)] string EnablerLabel, [In] int EnablerValue, [In, MarshalAs(UnmanagedType.BStr)] string RepeatGuardLabel, [In] int RepeatGuardValue, [In] int Period, [In] int Base, [In] int Flags);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void EnableCodeGeneration([In] int Enabled);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void IncludeTimeParsingCode([In] int DoTimeParsing);
        /// <summary>
        /// Passes a file path as a BSTR, whereas SetParseBuffer passes the source text itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern void SetParseFile([In, MarshalAs(UnmanagedType.BStr)] string Filename);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        public virtual extern void SetParseBuffer([In, MarshalAs(UnmanagedType.BStr)] string SourceBuffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        public virtual extern void DestroyCompiler();
        /// <summary>
        /// The int comes from the native method's retval. A failing HRESULT throws instead of
        /// producing a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        public virtual extern int GetErrorCount();
        /// <summary>
        /// Takes a label in and fills four ints describing it through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern void GetValueAttributes([In, MarshalAs(UnmanagedType.BStr)] string Label, [Out] out int pLocation, [Out] out int pTypeID, [Out] out int pElementSize, [Out] out int pElementCount);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        public virtual extern int GetReceiveBufferSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        public virtual extern int GetUserBufferSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern int GetRequestedStackSize();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern int GetUserBufferSlack();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern void GetNVRamAllocation([Out] out int pOffset, [Out] out int pBytesUsed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern void SaveOutput([In] int OutputType, [In, MarshalAs(UnmanagedType.BStr)] string Pathname);
        /// <summary>
        /// The returned BSTR is converted to a managed string and the native copy is freed by the
        /// marshaler. The size comes back separately through pOutputSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetOutput([In] int OutputType, [Out] out int pOutputSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern int GetEventNumber();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        public virtual extern int GetTargetDevicePort();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        public virtual extern int GetCompilerFlags();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern int GetCompilerFlagsEx();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern int GetDebugLevel();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        public virtual extern int GetOptimizationLevel();
        /// <summary>
        /// Declared void, so a caller receives no value from this call; the same holds for
        /// TimeParsingCodeIncluded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void CodeGenerationEnabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        public virtual extern void TimeParsingCodeIncluded();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        public virtual extern void Parse();
        /// <summary>
        /// Selects what to return by an int and gives it back as a marshaled BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLanguageComponents([In] int ComponentType);
        /// <summary>
        /// The two floats marshal as 4-byte single-precision values, and both strings as BSTRs.
        /// Every argument is required on each call, even when only one option field matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(65)]
        public virtual extern void SetOption([In] int OptionID, [In] int OptionValue, [In] int OptionValueEx, [In] float OptionFloat, [In] float OptionFloatEx, [In, MarshalAs(UnmanagedType.BStr)] string OptionString, [In, MarshalAs(UnmanagedType.BStr)] string OptionStringEx);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(66)]
        public virtual extern void SetEndpointParams([In, MarshalAs(UnmanagedType.BStr)] string ParamsString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPredefinedLabel([In] int PredefinedID);
        /// <summary>
        /// Adding or removing a handler goes through the runtime's connection-point plumbing for
        /// the event source interface. The handler runs when the native object raises the event.
        /// </summary>
        public virtual extern event _IExCompilerCoreEvents_OnCompilerMessageEventHandler OnCompilerMessage;
    }
}
