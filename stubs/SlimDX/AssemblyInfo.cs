// Stand-in for SlimDX (January 2012, 4.0.13.43), written from the program's calls.
// Direct3D 9 draws nothing here: the device renders no pixel.
using System.Reflection;

[assembly: AssemblyTitle("SlimDX (stand-in)")]
[assembly: AssemblyVersion("4.0.13.43")]
[assembly: AssemblyFileVersion("4.0.13.43")]
