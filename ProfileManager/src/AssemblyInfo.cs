using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cyotek.ExceptionHandler;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle(OrganizationInfo.ApplicationName + " FTP Profile Manager")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany(OrganizationInfo.Publisher)]
[assembly: AssemblyProduct(OrganizationInfo.ApplicationName)]
[assembly: AssemblyCopyright("Copyright © " + OrganizationInfo.Publisher + " 2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("4f561f6f-5c4e-49d8-9933-39109be8c7a3")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
