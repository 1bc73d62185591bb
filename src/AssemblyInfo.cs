using System;
using System.Reflection;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("lorsaRix Sales")]
[assembly: AssemblyDescription("")]
[assembly: ComVisible(false)]
[assembly: Guid("aaef65ba-9465-4100-980c-f7837b775bb1")]

// Version information for an assembly consists of the following four values:
//
// Major Version
// Minor Version 
// Build Number
// Revision
//
[assembly: AssemblyProduct("lorsaRix Sales")]
[assembly: AssemblyCopyright("Copyright ©  2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.1.*")]
[assembly: AssemblyFileVersion("1.1.*")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BaseCode6.Tests")]
