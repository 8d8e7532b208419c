/*
 * Declares the creatable managed wrapper for a COM folders collection that supports deleting,
 * enumerating and refreshing its contents.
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
    /// Unlike the recipients and attachments classes, this one declares no Add or Item member, so
    /// through this class folders are reached only by enumeration.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("CF24D8AA-B256-4194-9B62-D04645D52D79")]
    public class MailStoreFoldersObjClass : IMailStoreFolders, MailStoreFoldersObj, System.Collections.IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete(int I);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void DeleteAll();
        /// <summary>
        /// DispId -4 and the custom marshaler expose the COM enumerator as an IEnumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)1), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Refresh's int result is passed back from the COM object as is.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Refresh();
    }
}
