/*
 * Declares minimal COM interop views of the HTML document and element interfaces, exposing only
 * the members listed here through their dispatch identifiers.
 */
namespace mshtml {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier marks these as embedded interop types, matched to the COM interface by their
    /// Guid.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLElement {
        string innerText { [DispId(-2147417085)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(-2147417085)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument {
        IHTMLElement body { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x3ec)] get; }

        [DispId(0x41e)]
        void write([In] params object[] psarray);
    }

}
