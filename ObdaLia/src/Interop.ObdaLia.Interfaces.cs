/*
 * Declares managed views of COM interfaces and two delegate types so that .NET code can call an
 * external compiler component and take its messages. IExCompilerCore and IExProjectCompiler are
 * dual interfaces that carry the call surface. Values go in as ints, floats and BSTR strings and
 * come back as return values or out parameters. Two more interfaces each declare an
 * OnCompilerMessage method, and each delegate copies one of those parameter lists. Every interface
 * is ComImport, so the runtime binds members by vtable slot in declaration order and, for
 * late-bound calls, by DispId; neither may change unless the native side changes too.
 */
namespace ObdaLia {
    
    
    /// <summary>
    /// ComImport with this Guid makes the runtime reach the COM object through QueryInterface for
    /// that IID, and the members have no managed body. With no InterfaceTypeAttribute the runtime
    /// treats the interface as dual, so GetCompilerVersion takes vtable slot 7, after the three
    /// IUnknown and four IDispatch methods. Each later member follows in declaration order, so
    /// GetPredefinedLabel, the 67th member, lands in slot 73.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("71F00448-A2D4-4B35-99DD-80322B488CBF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IExCompilerCore {
        /// <summary>
        /// The COM object writes all four out ints in one call. As with every method here that
        /// lacks PreserveSig, a failing HRESULT is raised as a managed exception, so the caller
        /// sees the out values only after a success.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void GetCompilerVersion(out int pMajor, out int pMinor, out int pBuild, out int pSubBuild);
        
        /// <summary>
        /// This interface returns three version parts, while IExProjectCompiler's method of the
        /// same name returns four, so code that handles both interfaces needs separate paths for
        /// the two shapes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void GetMinimumKernelVersion(out int pMajor, out int pMinor, out int pBuild);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetLastKnownKernelVersion(out int pMajor, out int pMinor, out int pBuild);
        
        /// <summary>
        /// Takes the same three-int shape that GetMinimumKernelVersion and
        /// GetLastKnownKernelVersion return on this interface, so their outputs can be passed
        /// straight in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void SetTargetKernelVersion([System.Runtime.InteropServices.InAttribute()] int Major, [System.Runtime.InteropServices.InAttribute()] int Minor, [System.Runtime.InteropServices.InAttribute()] int Build);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void SetTargetDevicePort([System.Runtime.InteropServices.InAttribute()] int PortNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void SetEventNumber([System.Runtime.InteropServices.InAttribute()] int EvtNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void SetDeviceNVRamSize([System.Runtime.InteropServices.InAttribute()] int TotalByteCount);
        
        /// <summary>
        /// GetNVRamAllocation at DispId 52 hands back an offset and a byte count as a pair of ints,
        /// the same shape this setter takes, in the same order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetNVRamAllocation([System.Runtime.InteropServices.InAttribute()] int NVRamOffset, [System.Runtime.InteropServices.InAttribute()] int NVRamBytesUsable);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void SetCompilerFlags([System.Runtime.InteropServices.InAttribute()] int Flags);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetCompilerFlagsEx([System.Runtime.InteropServices.InAttribute()] int FlagsEx);
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void SetDebugLevel([System.Runtime.InteropServices.InAttribute()] int DebugLevel);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void SetOptimizationLevel([System.Runtime.InteropServices.InAttribute()] int OptimizationLevel);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void SetMaxScriptedWaitCount([System.Runtime.InteropServices.InAttribute()] int MaxWaitCount);
        
        /// <summary>
        /// Three ints of the same type in a fixed order. Swapping two of them in this declaration
        /// still compiles, but each value would then reach the other native parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SetActiveWaitDelays([System.Runtime.InteropServices.InAttribute()] int ScriptedWaits, [System.Runtime.InteropServices.InAttribute()] int ScheduledWaits, [System.Runtime.InteropServices.InAttribute()] int MonitorWaits);
        
        /// <summary>
        /// The runtime allocates a BSTR for each string for the length of the call and frees it
        /// afterwards, and a null string passes as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void AddStringLiteralAlias([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Alias, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void ClearStringLiteralAliasList();
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void AddSISInitCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Command);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void ClearSISInitCommandList();
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void AddPrecompilerMacro([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Alias, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Value);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void RemovePrecompilerMacro([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Alias);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void ClearPrecompilerMacroList();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void AddHeaderComment([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CommentString);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void ClearHeaderCommentList();
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void ClearSMData();
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void AddSMString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SMString);
        
        /// <summary>
        /// Has the same (string, int) signature as AddSMHex below, so only the vtable slot and the
        /// DispId tell the two apart. Swapping their declarations would send each call to the other
        /// native method without any compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void AddSMInt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SMLabel, [System.Runtime.InteropServices.InAttribute()] int SMValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void AddSMHex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SMLabel, [System.Runtime.InteropServices.InAttribute()] int SMValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void AddSMCommand();
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void AddSMWaitCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SMLabel, [System.Runtime.InteropServices.InAttribute()] int WaitValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void AddSMValueCheckCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SMLabel);
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void AddSMAction([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void AddSMQuery();
        
        /// <summary>
        /// Ten positional by-value arguments that must match the native parameter order exactly.
        /// Test1InitValue and Test2InitValue share a type, as do the three label strings, so moving
        /// any of them still compiles but sends each value to the wrong native slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void AddSMCondition([System.Runtime.InteropServices.InAttribute()] int TestType, [System.Runtime.InteropServices.InAttribute()] int ValueType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Test1Label, [System.Runtime.InteropServices.InAttribute()] int Test1InitValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Test2Label, [System.Runtime.InteropServices.InAttribute()] int Test2InitValue, [System.Runtime.InteropServices.InAttribute()] int ParseMode, [System.Runtime.InteropServices.InAttribute()] int ParseValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParseTag, [System.Runtime.InteropServices.InAttribute()] int Reserved);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void AddSMEmail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string MailSISCStr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue);
        
        /// <summary>
        /// AddSMActionList, AddSMEmailList and AddSMSchedule all take the same (string, int,
        /// string, int) list. A misplaced declaration among them compiles cleanly but calls a
        /// different native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void AddSMActionList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RepeatGuardLabel, [System.Runtime.InteropServices.InAttribute()] int RepeatGuardValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void AddSMEmailList([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RepeatGuardLabel, [System.Runtime.InteropServices.InAttribute()] int RepeatGuardValue);
        
        /// <summary>
        /// Adds a trailing Flags int to the four-argument list that AddSMActionList uses.
        /// AddSMPeriodicSchedule below adds Period, Base and Flags in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void AddSMMonitor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RepeatGuardLabel, [System.Runtime.InteropServices.InAttribute()] int RepeatGuardValue, [System.Runtime.InteropServices.InAttribute()] int Flags);
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void AddSMMilestone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string TimeValueLabel, [System.Runtime.InteropServices.InAttribute()] int TimeValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void AddSMSchedule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RepeatGuardLabel, [System.Runtime.InteropServices.InAttribute()] int RepeatGuardValue);
        
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void AddSMPeriodicSchedule([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string EnablerLabel, [System.Runtime.InteropServices.InAttribute()] int EnablerValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string RepeatGuardLabel, [System.Runtime.InteropServices.InAttribute()] int RepeatGuardValue, [System.Runtime.InteropServices.InAttribute()] int Period, [System.Runtime.InteropServices.InAttribute()] int Base, [System.Runtime.InteropServices.InAttribute()] int Flags);
        
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void EnableCodeGeneration([System.Runtime.InteropServices.InAttribute()] int Enabled);
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        void IncludeTimeParsingCode([System.Runtime.InteropServices.InAttribute()] int DoTimeParsing);
        
        /// <summary>
        /// Has the same single-BSTR shape as SetParseBuffer, so the two are told apart only by slot
        /// and DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        void SetParseFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Filename);
        
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        void SetParseBuffer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SourceBuffer);
        
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        void DestroyCompiler();
        
        /// <summary>
        /// The int return maps to the native out-retval pointer, and the HRESULT stays hidden. A
        /// failure surfaces as an exception rather than as a special count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        int GetErrorCount();
        
        /// <summary>
        /// Label goes in as a BSTR, and the COM object fills all four out ints before the call
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        void GetValueAttributes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Label, out int pLocation, out int pTypeID, out int pElementSize, out int pElementCount);
        
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        int GetReceiveBufferSize();
        
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        int GetUserBufferSize();
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        int GetRequestedStackSize();
        
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        int GetUserBufferSlack();
        
        /// <summary>
        /// Returns the two ints as out parameters instead of a return value, in the same
        /// offset-then-count order that SetNVRamAllocation takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void GetNVRamAllocation(out int pOffset, out int pBytesUsed);
        
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void SaveOutput([System.Runtime.InteropServices.InAttribute()] int OutputType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Pathname);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and the native copy is freed by the
        /// runtime. pOutputSize arrives separately as an int from the COM object and is not derived
        /// from the managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOutput([System.Runtime.InteropServices.InAttribute()] int OutputType, out int pOutputSize);
        
        /// <summary>
        /// The getters at DispIds 55 to 60 each return one int, the same type taken by the setters
        /// at DispIds 6, 5, 9, 10, 11 and 12 in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        int GetEventNumber();
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        int GetTargetDevicePort();
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        int GetCompilerFlags();
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        int GetCompilerFlagsEx();
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        int GetDebugLevel();
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        int GetOptimizationLevel();
        
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        void CodeGenerationEnabled();
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        void TimeParsingCodeIncluded();
        
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        void Parse();
        
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLanguageComponents([System.Runtime.InteropServices.InAttribute()] int ComponentType);
        
        /// <summary>
        /// Seven arguments, all required, because the signature has no optional values. The two
        /// floats marshal as 4-byte singles, and the two strings as BSTRs freed after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        void SetOption([System.Runtime.InteropServices.InAttribute()] int OptionID, [System.Runtime.InteropServices.InAttribute()] int OptionValue, [System.Runtime.InteropServices.InAttribute()] int OptionValueEx, [System.Runtime.InteropServices.InAttribute()] float OptionFloat, [System.Runtime.InteropServices.InAttribute()] float OptionFloatEx, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OptionString, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string OptionStringEx);
        
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void SetEndpointParams([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ParamsString);
        
        /// <summary>
        /// As the 67th member with DispId 67, this is the last slot of the interface, slot 73.
        /// Adding a member above it shifts its slot and breaks early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPredefinedLabel([System.Runtime.InteropServices.InAttribute()] int PredefinedID);
    }
    
    /// <summary>
    /// A separate dual COM interface bound by its own IID, whose twelve members fill vtable slots 7
    /// to 18. Its DispIds run 1 to 10 and then 12 and 13, so from ModuleOutOfDate on, the vtable
    /// position and the DispId no longer line up.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6C4FBB5B-BCCB-4357-B12A-AA6C3388B228")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface IExProjectCompiler {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void LoadProject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProjectPath);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void SaveProject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProjectPath);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void BuildProject([System.Runtime.InteropServices.InAttribute()] int Action);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void BuildModule([System.Runtime.InteropServices.InAttribute()] int Action, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName);
        
        /// <summary>
        /// Returns four ints like IExCompilerCore's GetCompilerVersion, though the last out is
        /// named pRelease here rather than pSubBuild.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetCompilerVersion(out int pMajor, out int pMinor, out int pBuild, out int pRelease);
        
        /// <summary>
        /// Four outs here against three on IExCompilerCore, so the two GetMinimumKernelVersion
        /// methods cannot share one calling helper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void GetMinimumKernelVersion(out int pMajor, out int pMinor, out int pBuild, out int pRelease);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void GetLastKnownKernelVersion(out int pMajor, out int pMinor, out int pBuild, out int pRelease);
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLanguageComponents([System.Runtime.InteropServices.InAttribute()] int ComponentType);
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        int GetErrorCount();
        
        /// <summary>
        /// Returns a BSTR that the runtime converts and frees, with no separate size out, unlike
        /// GetOutput on IExCompilerCore.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string AcquireOutput([System.Runtime.InteropServices.InAttribute()] int OutputType);
        
        /// <summary>
        /// The 11th member, in vtable slot 17, but a late-bound caller must ask for DispId 12,
        /// because no member of this declaration carries DispId 11.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int ModuleOutOfDate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName);
        
        /// <summary>
        /// ListOfModules is an out BSTR that the COM object allocates. The runtime copies it into a
        /// managed string and frees the native one. The int return comes from slot 18 under DispId
        /// 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        int ProjectOufOfDate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string ListOfModules);
    }
    
    /// <summary>
    /// InterfaceIsIUnknown gives this interface no IDispatch part and no DispIds, so
    /// OnCompilerMessage takes vtable slot 3 and can be reached only through the vtable. A managed
    /// class that implements it can be handed to COM, and calls then land directly in that class's
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("85F1ECEE-7E7F-4177-8C03-04FD451783BF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface _IExCompilerCoreEvents {
        /// <summary>
        /// All three parameters are passed by value. Message arrives as a BSTR that the calling
        /// side keeps, and the runtime hands managed code its own string copy.
        /// </summary>
        void OnCompilerMessage(int MessageType, int MessageParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of exported type libraries. Its parameters match
    /// OnCompilerMessage above one for one, in type, order and BSTR marshaling, so a handler of
    /// this type can receive those arguments unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IExCompilerCoreEvents_OnCompilerMessageEventHandler(int MessageType, int MessageParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Message);
    
    /// <summary>
    /// Only the FDispatchable type-library flag is set and there is no InterfaceTypeAttribute, so
    /// the runtime default of dual applies. OnCompilerMessage therefore sits in vtable slot 7 as
    /// well as answering to its DispId.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9C38539E-B1C3-423E-AF00-FA929E62AF06")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _IExProjectCompilerEvents {
        /// <summary>
        /// The server's dispatch call reaches this member by its DispId, 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OnCompilerMessage([System.Runtime.InteropServices.InAttribute()] int ModuleID, [System.Runtime.InteropServices.InAttribute()] int LineNum, [System.Runtime.InteropServices.InAttribute()] int ErrorID, [System.Runtime.InteropServices.InAttribute()] int MessageProp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CompilerMessage);
    }
    
    /// <summary>
    /// Four ints followed by two BSTR strings, the same list as
    /// _IExProjectCompilerEvents.OnCompilerMessage above. Keeping the two in step lets a handler
    /// take every argument in the same position.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _IExProjectCompilerEvents_OnCompilerMessageEventHandler([System.Runtime.InteropServices.InAttribute()] int ModuleID, [System.Runtime.InteropServices.InAttribute()] int LineNum, [System.Runtime.InteropServices.InAttribute()] int ErrorID, [System.Runtime.InteropServices.InAttribute()] int MessageProp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ModuleName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CompilerMessage);
}
