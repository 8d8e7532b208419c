/*
 * Declares the creatable managed wrapper for a COM attachments collection, with the same member
 * shape as the recipients collection: Add takes a VARIANT, get_Item is the default member, and
 * enumeration goes through a marshaled COM enumerator.
 */
namespace MAILSTORELib
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using MAILSTORELib;

    /// <summary>
    /// Each extern member is forwarded by the runtime to the COM object, so keeping the dispatch
    /// IDs in step with the COM type library keeps late-bound calls on the right method.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("6FB91F5F-144A-4177-BC05-143574A9C338"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MailStoreAttachmentsObjClass : IMailStoreAttachments, MailStoreAttachmentsObj, IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete(int I);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteAll();
        /// <summary>
        /// The attachment is marshaled as a VARIANT; the int result is returned unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern int Add([MarshalAs(UnmanagedType.Struct)] object vAttachment);
        /// <summary>
        /// The custom marshaler turns the COM IEnumVARIANT into an IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)1), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Item(int Index);
    }
}
