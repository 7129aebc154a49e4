#pragma warning disable 1591

namespace ValriVia
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The call states raised by CallStateChanged. Idle ends a call; Ringing starts one, incoming
    /// or outgoing.
    /// </summary>
    public enum CallState
    {
        /// <summary>
        /// The values travel over COM as plain integers, so renumbering them changes which state a
        /// number from the component means here.
        /// </summary>
        Idle = 0,
        Ringing = 1,
    }
    
    /// <summary>
    /// Fields are laid out in declaration order with at most 4-byte alignment, so reordering or
    /// retyping them changes the memory layout seen on the COM side.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    public struct CallInfo
    {
        /// <summary>
        /// Phone is marshalled as a COM BSTR, a length-prefixed wide string, not as a char pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string Phone;
        
        /// <summary>
        /// 1 for an incoming call, 0 for an outgoing one.
        /// </summary>
        public int IsIncoming;
    }
    
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4)]
    public struct CallInfo2
    {
    }
    
    /// <summary>
    /// Dual means callers may use the vtable or late-bound IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("5B0C6E71-2E4A-4C1B-9D53-1F0A7C3E8B24")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface DialPlan
    {
    }
    
    /// <summary>
    /// The coclass interface: declaring a variable of this type gives both the methods of
    /// ISollaDex and the events of _ISollaDexEvents.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("976F744A-3962-46D7-BB17-46D8D4CCCB86")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(SollaDexClass))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface SollaDex : ISollaDex, _ISollaDexEvents_Event
    {
    }
    
    /// <summary>
    /// ComVisible false keeps this interface out of what COM sees; it exists so .NET code can add
    /// and remove handlers with += and -=.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(16)))]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface _ISollaDexEvents_Event
    {
        event _ISollaDexEvents_NewCallEventHandler NewCall;
        event _ISollaDexEvents_CallInfoChangedEventHandler CallInfoChanged;
        event _ISollaDexEvents_CallStateChangedEventHandler CallStateChanged;
        event _ISollaDexEvents_PbxConnectionStatusChangedEventHandler PbxConnectionStatusChanged;
        event _ISollaDexEvents_ServerConnectionStatusChangedEventHandler ServerConnectionStatusChanged;
        event _ISollaDexEvents_NewCall2EventHandler NewCall2;
        event _ISollaDexEvents_DigitDetectedEventHandler DigitDetected;
        event _ISollaDexEvents_CallStateChanged2EventHandler CallStateChanged2;
        event _ISollaDexEvents_OperationCompleteEventHandler OperationComplete;
    }
    
    public partial class SollaDexClass
    {
        /// <summary>
        /// These nine events match _ISollaDexEvents_Event one for one and in the same order, each
        /// virtual and extern with no C# body.
        /// </summary>
        public virtual extern event _ISollaDexEvents_NewCallEventHandler NewCall;
        public virtual extern event _ISollaDexEvents_CallInfoChangedEventHandler CallInfoChanged;
        public virtual extern event _ISollaDexEvents_CallStateChangedEventHandler CallStateChanged;
        public virtual extern event _ISollaDexEvents_PbxConnectionStatusChangedEventHandler PbxConnectionStatusChanged;
        public virtual extern event _ISollaDexEvents_ServerConnectionStatusChangedEventHandler ServerConnectionStatusChanged;
        public virtual extern event _ISollaDexEvents_NewCall2EventHandler NewCall2;
        public virtual extern event _ISollaDexEvents_DigitDetectedEventHandler DigitDetected;
        public virtual extern event _ISollaDexEvents_CallStateChanged2EventHandler CallStateChanged2;
        public virtual extern event _ISollaDexEvents_OperationCompleteEventHandler OperationComplete;
    }
}
#pragma warning restore 1591
