/*
 * Declares managed shapes of existing COM interfaces and one enum, so C# code can drive a
 * Redemption object graph through COM interop without a separate interop assembly. A session hands
 * out stores, folders, messages and the address book; a store exposes its root folder and a path
 * lookup; an item collection yields messages; and each message points back to its session. No
 * member has a managed body: the runtime forwards calls either through the vtable, in declaration
 * order, or by DispId through IDispatch. No state is kept on the managed side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Redemption {
	/// <summary>
	/// The TypeIdentifier with no arguments makes the runtime match this interface by its Guid, so
	/// a same-Guid declaration in another assembly counts as the same type. Because it extends
	/// IEnumerable, foreach works over it, but each element arrives as object and must be cast.
	/// </summary>
	[ComImport]
	[TypeIdentifier()]
	[Guid("F8408EB8-6B65-4704-810C-29795E67C0DD")]
	public interface IRDOItems : System.Collections.IEnumerable
	{
		/// <summary>
		/// Read-only: only a getter is declared, so assigning Count does not compile.
		/// </summary>
		[DispId(1)]
		 int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
		/// <summary>
		/// Type is an optional VARIANT. C# lets COM callers omit it, and the omitted argument is
		/// passed as Type.Missing rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(4)]
		 RDOMail Add([MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Type);
		/// <summary>
		/// IndexerName only changes the CLR name to _Item; C# still uses this[...] syntax. DispId 0
		/// makes this the default member for late-bound callers. Index is a VARIANT, so any boxed
		/// value can be passed.
		/// </summary>
		[IndexerName("_Item")]
		[DispId(0)]
		 RDOMail this[[MarshalAs(UnmanagedType.Struct)] [In] object Index] { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(0)] get; }
		/// <summary>
		/// Returns another RDOItems rather than changing this one, so a filtered set can be
		/// indexed, sorted or enumerated on its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743824)]
		 RDOItems Restrict([MarshalAs(UnmanagedType.BStr)] [In] string Filter);
		/// <summary>
		/// Sorts in place and returns nothing; Descending may be omitted like any optional VARIANT
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743825)]
		void Sort([MarshalAs(UnmanagedType.Struct)] [In] object Property, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Descending);
	}
	/// <summary>
	/// Most of the other interfaces here are reached through this one: stores, folders, messages,
	/// accounts and the address book all come from its members.
	/// </summary>
	[ComImport]
	[TypeIdentifier()]
	[Guid("E54C5168-AA8C-405F-9C14-A4037302BD9D")]
	public interface IRDOSession
	{
		/// <summary>
		/// Marshalled as raw IUnknown in both directions, not IDispatch, so the value must be a COM
		/// object and gets no late-bound wrapper.
		/// </summary>
		[DispId(3)]
		 object MAPIOBJECT {[return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [param: In][param: MarshalAs(UnmanagedType.IUnknown)]set; }
		[DispId(6)]
		 RDOStores Stores { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; }
		/// <summary>
		/// The folder kind travels as an enum value, so its numbering must match the COM side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(7)]
		 RDOFolder GetDefaultFolder([In] rdoDefaultFolders FolderType);
		[DispId(8)]
		 RDOAddressBook AddressBook { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] get; }
		/// <summary>
		/// Only the message entry ID is required. The store ID and flags are optional VARIANTs that
		/// may be omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(9)]
		 RDOMail GetMessageFromID([MarshalAs(UnmanagedType.BStr)] [In] string EntryIDMessage, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object EntryIDStore, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Flags);
		[DispId(19)]
		 RDOAccounts Accounts { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(19)] get; }
		/// <summary>
		/// The bool marshals as VARIANT_BOOL. Its default of false is compiled into each call site,
		/// so changing it here only affects callers that are rebuilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(20)]
		 RDOMail GetMessageFromMsgFile([MarshalAs(UnmanagedType.BStr)] [In] string FileName, [In] bool CreateNew = false);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1610743830)]
		 RDOFolder GetFolderFromPath([MarshalAs(UnmanagedType.BStr)] [In] string FolderPath);
		/// <summary>
		/// Both the argument and the result cross as IDispatch, so the caller gets back a plain
		/// object and must cast or use it late-bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(1610743862)]
		 object GetRDOObjectFromOutlookObject([MarshalAs(UnmanagedType.IDispatch)] [In] object OutlookObject, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Unwrap);
	}
	/// <summary>
	/// For early-bound calls, COM slots follow declaration order, so reordering or inserting
	/// members here changes which method the vtable call reaches.
	/// </summary>
	[ComImport]
	[TypeIdentifier()]
	[Guid("D85047E0-7767-4D48-86B6-28BDB5728ABB")]
	public interface IRDOMail : _MAPIProp
	{
		/// <summary>
		/// Exposed to C# as the indexer named Fields. The property tag and the value both travel as
		/// VARIANTs, so the getter returns object.
		/// </summary>
		[IndexerName("Fields")]
		[DispId(3)]
		 object this[[MarshalAs(UnmanagedType.Struct)] [In] object PropTag] { [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [param: In][param: MarshalAs(UnmanagedType.Struct)]set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void CopyTo([MarshalAs(UnmanagedType.Struct)] [In] object DestObj);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Save();
		[DispId(1007)]
		 RDOSession Session { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(1007)] get; }
		[DispId(201)]
		 string EntryID { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(201)] get; }
		/// <summary>
		/// DispId 0 makes Subject the default value of a message for late-bound callers.
		/// </summary>
		[DispId(0)]
		 string Subject { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(11)]
		 string Body { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(12)]
		 int BodyFormat { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)] [param: In]set; }
		[DispId(13)]
		 string Categories { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(26)]
		 string HTMLBody { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(27)]
		 int Importance { [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)] [param: In]set; }
		[DispId(28)]
		 int InternetCodepage { [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)] [param: In]set; }
		[DispId(38)]
		 string ReceivedByName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(38)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(38)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		/// <summary>
		/// DateTime with no MarshalAs crosses COM as an OLE Automation DATE, which is a double day
		/// count.
		/// </summary>
		[DispId(41)]
		 DateTime ReceivedTime { [MethodImpl(MethodImplOptions.InternalCall)][DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(41)] [param: In]set; }
		[DispId(50)]
		 string SenderEmailAddress { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(50)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(51)]
		 string SenderEmailType { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(51)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(51)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(52)]
		 string SenderName { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(52)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[DispId(57)]
		 DateTime SentOn { [MethodImpl(MethodImplOptions.InternalCall)][DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(57)] [param: In]set; }
		[DispId(64)]
		 string To { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(64)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(64)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		/// <summary>
		/// Marshals as VARIANT_BOOL, where true is -1 on the COM side; the runtime converts it to
		/// and from a CLR bool.
		/// </summary>
		[DispId(65)]
		 bool UnRead { [MethodImpl(MethodImplOptions.InternalCall)][DispId(65)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(65)] [param: In]set; }
		[DispId(69)]
		 string RTFBody { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(69)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(69)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		void Send();
		/// <summary>
		/// Path is required and Type is an optional VARIANT, so a call with only a path is valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		void SaveAs([MarshalAs(UnmanagedType.BStr)] [In] string Path, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object Type);
		[DispId(73)]
		 RDOAttachments Attachments { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(73)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		void Delete([MarshalAs(UnmanagedType.Struct)] [Optional] [In] object DeleteFlags);
		/// <summary>
		/// The destination must be an RDOFolder interface pointer, and the call returns an RDOMail
		/// rather than void.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(68)]
		 RDOMail Move([MarshalAs(UnmanagedType.Interface)] [In] RDOFolder DestFolder);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(74)]
		 RDOMail Reply();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(76)]
		 RDOMail Forward();
		/// <summary>
		/// Unlike most object-valued properties here, this one has a setter that takes an interface
		/// pointer.
		/// </summary>
		[DispId(77)]
		 RDORecipients Recipients { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(77)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(77)] [param: In][param: MarshalAs(UnmanagedType.Interface)]set; }
		[DispId(79)]
		 RDOAddressEntry Sender { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(79)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(79)] [param: In][param: MarshalAs(UnmanagedType.Interface)]set; }
		[DispId(80)]
		 RDOAddressEntry SentOnBehalfOf { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(80)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(80)] [param: In][param: MarshalAs(UnmanagedType.Interface)]set; }
		[DispId(89)]
		 RDOAccount Account { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(89)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(89)] [param: In][param: MarshalAs(UnmanagedType.Interface)]set; }
		/// <summary>
		/// MarkInterval passes the enum's integer value, for example olMarkThisWeek as 2 under the
		/// implicit numbering below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809508)]
		void MarkAsTask([In] Redemption.OlMarkInterval MarkInterval);
		/// <summary>
		/// SuppressReceipt is required here, unlike the optional VARIANT parameters elsewhere, and
		/// marshals as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809498)]
		void MarkRead([In] bool SuppressReceipt);
	}
	[ComImport]
	[TypeIdentifier()]
	[Guid("1EDC0526-2A75-4DBC-B532-B3402B699B1B")]
	public interface IRDOStore : _MAPIProp
	{
		[DispId(104)]
		 RDOFolder IPMRootFolder { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)][DispId(104)] get; }
		[DispId(10)]
		 string Name { [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)] [param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

	}
    /// <summary>
    /// Extends IRDOStore and adds a path lookup that takes an optional CanCreate VARIANT, a
    /// different signature from the session's one-argument GetFolderFromPath.
    /// </summary>
    [ComImport]
    [TypeIdentifier()]
    [Guid("3E2E78E8-14D0-424D-93EE-CC2C658E8EA6")]
    public interface IRDOStore2 : IRDOStore
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610874885)]
        RDOFolder GetFolderFromPath([MarshalAs(UnmanagedType.BStr)] [In] string FolderPath, [MarshalAs(UnmanagedType.Struct)] [Optional] [In] object CanCreate);
    }
    /// <summary>
    /// For an enum, the two-argument TypeIdentifier supplies a scope Guid and a name for type
    /// equivalence. The members take implicit values 0 through 5 in order, from olMarkToday as 0 to
    /// olMarkComplete as 5, so reordering or inserting members changes what MarkAsTask sends.
    /// </summary>
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.OlMarkInterval")]
	public enum OlMarkInterval
	{
		olMarkToday,
		olMarkTomorrow,
		olMarkThisWeek,
		olMarkNextWeek,
		olMarkNoDate,
		olMarkComplete,
	}
}
