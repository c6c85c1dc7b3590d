using System.Reflection;

[assembly: AssemblyTitle("XamlDocerTestAssembly")]
[assembly: AssemblyVersion("1.0.6378.35771")]
