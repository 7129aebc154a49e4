/*
 * Declares the managed bindings for a COM component whose methods deal with server and PBX
 * connections, lines, calls, message waiting and speed dial. ISollaDex is a dual COM interface
 * with forty-one members, and SollaDexClass is the creatable coclass that implements the same
 * forty-one members and also names an event source. No member has a managed body: each is extern
 * or InternalCall, so the runtime marshals the arguments and the native object does all the work.
 * Strings travel as BSTRs, object results as VARIANTs, and line-scoped and call-scoped members
 * take a plain int line_id or call_id. The shown code stores no state and enforces no call order.
 */
namespace ValriVia
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport together with the Guid makes this the managed view of an existing COM interface
    /// identified by that IID. InterfaceIsDual lets callers bind early through the vtable or late
    /// through IDispatch using the DispIds below. For a vtable-bound ComImport interface, the order
    /// of members must match the native vtable exactly. Adding, removing or reordering a member
    /// shifts every later slot, so calls would land on the wrong native method with mismatched
    /// arguments.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("976F744A-3962-46D7-BB17-46D8D4CCCB86")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ISollaDex
    {
        
        /// <summary>
        /// Each of the four strings is copied into a BSTR for the duration of the call, and a null
        /// managed string reaches the native side as a null BSTR. PreserveSig is not set, so a
        /// failing HRESULT from the native method is thrown as an exception (a COMException or a
        /// mapped exception type) rather than returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectUnsec([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string server, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string username, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string my_line_name);
        
        /// <summary>
        /// The number string is passed to native code unchanged, with no managed-side trimming or
        /// validation. An empty string marshals as an empty BSTR, which is distinct from the null
        /// BSTR that a null argument produces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Dial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        /// <summary>
        /// Uses the same marshaling as ConnectUnsec but takes only three strings. The two are
        /// separate native entries with DispIds 3 and 1, so switching between them changes which
        /// native method runs, not just the argument count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Connect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string server, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string username, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        
        /// <summary>
        /// call_id is passed by value as a 32-bit integer. The returned CallInfo is produced by the
        /// runtime's marshaling of the native result, so a failure while fetching it appears as an
        /// exception, not as a null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CallInfo GetCallInfo([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        /// <summary>
        /// Takes no arguments and returns nothing. The native HRESULT is still checked by the
        /// runtime, so a failed disconnect throws instead of passing silently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Disconnect();
        
        /// <summary>
        /// Takes only the call id. Nothing on the managed side tracks which ids are live, so a
        /// stale or unknown id goes straight to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Drop([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        /// <summary>
        /// In COM interop a bool return is marshaled as VARIANT_BOOL by default. A native zero
        /// arrives as false and any nonzero value, such as VARIANT_TRUE (-1), arrives as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsConnectedToServer();
        
        /// <summary>
        /// This is a separate native query from IsConnectedToServer. The two booleans are fetched
        /// by independent calls, so a caller reading both gets two separate snapshots rather than
        /// one consistent state.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsConnectedToPbx();
        
        /// <summary>
        /// UnmanagedType.Struct on an object return means the native result is a VARIANT. The
        /// runtime converts it to a boxed value, a string, an array or a COM wrapper depending on
        /// the VARIANT's type, and an empty VARIANT becomes null, so callers must test the type
        /// before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetNewCalls([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// Returns a DialPlan built by the runtime from the native result. The call has no
        /// parameters, so the result is whatever the native object currently holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        DialPlan GetDialPlan();
        
        /// <summary>
        /// Unlike the other string parameters, phone_in carries no InAttribute. A by-value string
        /// is still marshaled in only by default, so it behaves the same and changes made by native
        /// code do not flow back into the caller's string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string ToDialable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string phone_in);
        
        /// <summary>
        /// The single int call_id is the only input. A failing HRESULT, for example for an id the
        /// native side rejects, becomes an exception in the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Answer([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        /// <summary>
        /// Hold and Unhold (DispIds 13 and 14) are separate native entries that take the same
        /// call_id. Nothing in the managed code records which calls are on hold.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Hold([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        /// <summary>
        /// Mirrors Hold with the same signature. Because the ids differ by one, a DispId typo
        /// between these two would silently swap the operations for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unhold([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        /// <summary>
        /// call_id comes first and the BSTR second. The marshaled argument order must match the
        /// native signature, so swapping parameters here would send an integer where the native
        /// method expects a string pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Transfer([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        /// <summary>
        /// Without PreserveSig, the managed int return corresponds to the native method's final
        /// out/retval parameter, while the HRESULT is consumed by the runtime. A failure therefore
        /// throws instead of returning an error code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int OpenLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string linename);
        
        /// <summary>
        /// Takes a line id first and a number string second, unlike Dial, which takes only a
        /// number. This is a distinct native entry with DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Dial2([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        /// <summary>
        /// The VARIANT result is converted by the runtime, so the object may be an array, a COM
        /// wrapper or null for an empty VARIANT. The caller has to check its runtime type before
        /// use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetLineNames();
        
        /// <summary>
        /// Takes only the line id and returns nothing. Any native rejection of the id surfaces as
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseLine([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and the native BSTR is freed by the
        /// marshaler. A null BSTR comes back as null, so callers should handle null as well as an
        /// empty string. Both the call id and the query string are in-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetCallInfoStr([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string query);
        
        /// <summary>
        /// The int is the native retval. The shown code gives its values no meaning, so callers
        /// should not treat any particular number as success without knowledge of the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int RunTests();
        
        /// <summary>
        /// Declared with the same parameter and VARIANT return marshaling as GetNewCalls, but it is
        /// a separate native entry (DispId 22 against 9). The two are not interchangeable at the
        /// binding level.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetCalls([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// String-returning counterpart that takes the same line_id as GetCalls. The result arrives
        /// as a managed string copied from a BSTR, and a null BSTR maps to null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetCallsStr([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// Has the same parameter shape as Transfer (int then BSTR) but a different DispId, 24.
        /// Both must keep their positions in the vtable order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Redirect([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        /// <summary>
        /// Both arguments are plain 32-bit ints passed by value. No range check happens here, so
        /// negative or zero time values reach the native method unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetACDMode([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int time);
        
        /// <summary>
        /// Two by-value ints: the call id and the OGM_id. The managed code attaches no validation
        /// or meaning to either number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PlayOGM([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int OGM_id);
        
        /// <summary>
        /// Same shape as PlayOGM, with the second int named sound_id. The declarations differ only
        /// in DispId and vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PlayPBXSound([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int sound_id);
        
        /// <summary>
        /// The type string is sent as a BSTR. A null argument becomes a null BSTR rather than an
        /// empty one, and the native side sees the difference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetClientType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string type);
        
        /// <summary>
        /// The short result is the native retval, and need_more_clients is marshaled as a pointer
        /// to a 16-bit value that the runtime reads back after the call. C# requires no initial
        /// value for it. Both values are limited to the range -32768 to 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short CheckRegistration(out short need_more_clients);
        
        /// <summary>
        /// Both ints are passed by value. mode is an unconstrained int at this layer, so any value
        /// is forwarded as-is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MonitorDigits([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int mode);
        
        /// <summary>
        /// The date and time travel as six separate ints rather than a DateTime, and no conversion
        /// or validation happens here. A month of 13 or a minute of 75 reaches the native method
        /// unchanged, followed by the type int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetReminder([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int year, [System.Runtime.InteropServices.InAttribute()] int month, [System.Runtime.InteropServices.InAttribute()] int day, [System.Runtime.InteropServices.InAttribute()] int hour, [System.Runtime.InteropServices.InAttribute()] int minute, [System.Runtime.InteropServices.InAttribute()] int type);
        
        /// <summary>
        /// Passes a line id and a COS value, both as 32-bit ints by value. The interface keeps no
        /// copy of the value that was set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCOS([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int COS);
        
        /// <summary>
        /// SetMW and ClearMW share one signature (int, then BSTR), and only their DispIds (33 and
        /// 34) and vtable slots tell them apart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMW([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        /// <summary>
        /// Same marshaling as SetMW. A null number string arrives as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearMW([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        /// <summary>
        /// Returns a VARIANT converted to object, like GetCalls. An empty VARIANT becomes null, so
        /// callers must check for null before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetMWQueueList([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// All four parameters are by-value ints, and the int result is the native retval.
        /// start_position and entries_count are forwarded without any bounds check at this layer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetSpeedDial([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int start_position, [System.Runtime.InteropServices.InAttribute()] int entries_count, [System.Runtime.InteropServices.InAttribute()] int tenant);
        
        /// <summary>
        /// Takes an int named request_id and returns a BSTR copied into a managed string. The
        /// managed side does not parse or validate the XML text it returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetSpeedDialResultXml([System.Runtime.InteropServices.InAttribute()] int request_id);
        
        /// <summary>
        /// Mixes ints and BSTRs in the order line_id, position, number, name, tenant. That order
        /// must match the native signature exactly, because the marshaler converts each argument by
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetSpeedDial([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int position, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] int tenant);
        
        /// <summary>
        /// Returns an int retval. Any failure signalled by HRESULT throws, so the int only carries
        /// what the native method returns on success.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetACDDelay([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int delay);
        
        /// <summary>
        /// In COM interop a bool parameter defaults to VARIANT_BOOL, so true is sent as -1 and
        /// false as 0 rather than as a 1/0 Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int SetACD([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] bool enable);
        
        /// <summary>
        /// Has the same call_id input as GetCallInfo but a different return type and DispId (41
        /// against 4). As the last member, it is the last slot in the vtable, so new members can
        /// only be appended after it without disturbing existing slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        CallInfo2 GetCallInfo2([System.Runtime.InteropServices.InAttribute()] int call_id);
    }
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("597FC297-FD13-4A86-9BD2-C43B97586738")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("ValriVia._ISollaDexEvents\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class SollaDexClass : ISollaDex, SollaDex, _ISollaDexEvents_Event
    {
        
        /// <summary>
        /// SollaDexClass is the coclass. ComImport with its Guid as CLSID lets a new SollaDexClass
        /// expression ask COM to create the native object, and ClassInterfaceType.None stops the
        /// runtime from generating its own class interface. ComSourceInterfaces names the event
        /// interface in a string whose entries each end in a null character, with an extra null
        /// closing the list. Each extern virtual member, starting here, forwards to the native
        /// object through the interface it implements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ConnectUnsec([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string server, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string username, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string password, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string my_line_name);
        
        /// <summary>
        /// Each class member repeats its interface DispId (here 2). Late-bound calls on the class
        /// object resolve through IDispatch by this number, so the class and interface declarations
        /// must change together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Dial([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Connect([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string server, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string username, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CallInfo GetCallInfo([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Disconnect();
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Drop([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsConnectedToServer();
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsConnectedToPbx();
        
        /// <summary>
        /// Calling through the class or through ISollaDex reaches the same native method. The
        /// VARIANT-to-object conversion and the null-on-empty rule are the same either way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetNewCalls([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern DialPlan GetDialPlan();
        
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ToDialable([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string phone_in);
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Answer([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Hold([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Unhold([System.Runtime.InteropServices.InAttribute()] int call_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Transfer([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        /// <summary>
        /// The extern modifier means there is no managed body. Calls are routed by the runtime to
        /// the native object, and the int result is again the native retval.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int OpenLine([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string linename);
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Dial2([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetLineNames();
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseLine([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetCallInfoStr([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string query);
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int RunTests();
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetCalls([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetCallsStr([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Redirect([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Phone);
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetACDMode([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int time);
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PlayOGM([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int OGM_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PlayPBXSound([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int sound_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetClientType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string type);
        
        /// <summary>
        /// As on the interface, the out short is read back after the native call returns. A thrown
        /// exception leaves the caller with no usable value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short CheckRegistration(out short need_more_clients);
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MonitorDigits([System.Runtime.InteropServices.InAttribute()] int call_id, [System.Runtime.InteropServices.InAttribute()] int mode);
        
        /// <summary>
        /// The class member must keep all seven int parameters in the same order as the interface
        /// declaration. Otherwise the class signature no longer matches the interface member it
        /// implements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetReminder([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int year, [System.Runtime.InteropServices.InAttribute()] int month, [System.Runtime.InteropServices.InAttribute()] int day, [System.Runtime.InteropServices.InAttribute()] int hour, [System.Runtime.InteropServices.InAttribute()] int minute, [System.Runtime.InteropServices.InAttribute()] int type);
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetCOS([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int COS);
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetMW([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearMW([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number);
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern object GetMWQueueList([System.Runtime.InteropServices.InAttribute()] int line_id);
        
        /// <summary>
        /// Passes the same four by-value ints as the interface member with DispId 36. The class
        /// adds no caching or paging of results.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetSpeedDial([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int start_position, [System.Runtime.InteropServices.InAttribute()] int entries_count, [System.Runtime.InteropServices.InAttribute()] int tenant);
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetSpeedDialResultXml([System.Runtime.InteropServices.InAttribute()] int request_id);
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetSpeedDial([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int position, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string number, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] int tenant);
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetACDDelay([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] int delay);
        
        /// <summary>
        /// The bool is marshaled as VARIANT_BOOL here too, because the class member maps onto the
        /// same native method as ISollaDex.SetACD.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SetACD([System.Runtime.InteropServices.InAttribute()] int line_id, [System.Runtime.InteropServices.InAttribute()] bool enable);
        
        /// <summary>
        /// The final class member mirrors the last interface member. A member appended to ISollaDex
        /// needs a matching extern declaration here with the same DispId, or SollaDexClass will not
        /// compile as an implementation of the interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern CallInfo2 GetCallInfo2([System.Runtime.InteropServices.InAttribute()] int call_id);
    }
}
