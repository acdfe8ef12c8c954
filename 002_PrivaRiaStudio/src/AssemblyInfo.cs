using System.Reflection;

[assembly: AssemblyTitle("CDI Studio")]
[assembly: AssemblyProduct("CDI Studio")]
[assembly: AssemblyVersion("2.0.0.0")]
