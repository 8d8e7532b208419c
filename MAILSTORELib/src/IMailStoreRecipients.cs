/*
 * Declares the managed view of a COM recipients collection: a dual interface and a creatable class
 * whose extern members the runtime forwards to the registered COM object. Callers add items passed
 * as VARIANTs, read them through the default Item member, remove them by index or all at once, and
 * walk them with foreach through a marshaled COM enumerator.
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
    /// ComImport binds this interface to the COM interface with this GUID, and its member order
    /// gives the vtable slot order, so reordering or inserting members would misroute early-bound
    /// calls; FDual also lets late-bound clients reach the same methods through the dispatch IDs.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("AE342C91-2E2C-4C02-BD56-3224C36DA1E6")]
    public interface IMailStoreRecipients : IEnumerable
    {
        [DispId(2)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete(int I);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void DeleteAll();
        /// <summary>
        /// The argument is marshaled as a VARIANT, so any value convertible to one can be passed;
        /// the returned int comes straight back from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        int Add([MarshalAs(UnmanagedType.Struct)] object vRecipient);
        /// <summary>
        /// DispId -4 is the standard new-enum ID and TypeLibFunc 1 marks it restricted; the custom
        /// marshaler wraps the returned IEnumVARIANT as an IEnumerator, which is what makes foreach
        /// work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers reach it by indexing the
        /// collection directly; the VARIANT result arrives as object.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        object get_Item(int Index);
    }
    /// <summary>
    /// The coclass can be created with new; ClassInterfaceType.None means callers work through the
    /// listed interfaces rather than a generated class interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("8F251FB8-3783-4EC8-8711-524A2585BCEF")]
    public class MailStoreRecipientsObjClass : IMailStoreRecipients, MailStoreRecipientsObj, System.Collections.IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete(int I);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void DeleteAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern int Add([MarshalAs(UnmanagedType.Struct)] object vRecipient);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4), TypeLibFunc((short)1)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Item(int Index);
    }
}
