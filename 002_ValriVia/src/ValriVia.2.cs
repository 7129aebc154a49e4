#pragma warning disable 1591

namespace ValriVia {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of what COM sees, so they exist only for managed
    /// code.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_NewCallEventHandler([InAttribute()] int call_id);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_CallInfoChangedEventHandler([InAttribute()] int call_id);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_CallStateChangedEventHandler([InAttribute()] int call_id, [InAttribute()] CallState call_state);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_PbxConnectionStatusChangedEventHandler([InAttribute()] bool status);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_ServerConnectionStatusChangedEventHandler([InAttribute()] bool status);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_NewCall2EventHandler([InAttribute()] int line_id, [InAttribute()] int call_id);
    
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_DigitDetectedEventHandler([InAttribute()] int call_id, [InAttribute()] int digit);
    
    /// <summary>
    /// The parameter order differs from NewCall2: here call_id comes before line_id, while NewCall2
    /// takes line_id first.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_CallStateChanged2EventHandler([InAttribute()] int call_id, [InAttribute()] int line_id, [InAttribute()] CallState call_state);
    
    /// <summary>
    /// The message is marshaled as a BSTR, the same way as in the interface's OperationComplete
    /// method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISollaDexEvents_OperationCompleteEventHandler([InAttribute()] int request_id, [InAttribute()] int result, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string message);
    
    /// <summary>
    /// The interface is dispatch-based, so COM calls reach each member by its DispId and not by
    /// declaration order. Changing any DispId or the GUID breaks that binding.
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [GuidAttribute("EB1FE0B9-4CCD-48FA-87C9-2819354EB3C2")]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface _ISollaDexEvents {
        
        [DispId(1)]
        void NewCall([In] int call_id);
        
        [DispId(2)]
        void CallInfoChanged([In] int call_id);
        
        [DispId(3)]
        void CallStateChanged([In] int call_id, [In] CallState call_state);
        
        [DispId(4)]
        void PbxConnectionStatusChanged([In] bool status);
        
        [DispId(5)]
        void ServerConnectionStatusChanged([In] bool status);
        
        [DispId(6)]
        void NewCall2([In] int line_id, [In] int call_id);
        
        [DispId(7)]
        void DigitDetected([In] int call_id, [In] int digit);
        
        [DispId(8)]
        void CallStateChanged2([In] int call_id, [In] int line_id, [In] CallState call_state);
        
        [DispId(9)]
        void OperationComplete([In] int request_id, [In] int result, [In] [MarshalAs(UnmanagedType.BStr)] string message);
    }
}
#pragma warning restore 1591
