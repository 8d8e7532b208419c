using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LanriNia.Communicator.Utilities;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Communicator.PictureViewer")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Ltd")]
[assembly: AssemblyProduct("Communicator.PictureViewer")]
[assembly: AssemblyCopyright("Copyright © Contoso Ltd")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion(LanriNia.Communicator.PictureViewer.Constants.VERSION)]
[assembly: AssemblyFileVersion(LanriNia.Communicator.PictureViewer.Constants.VERSION)]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]


// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("2e975dc5-c8d3-4380-8888-8e66b9f9e3bd")]

[assembly: AssemblyEncryptedDescription(LanriNia.Communicator.PictureViewer.Constants.GUID_ENCRYPTED_DESCRIPTION)]
