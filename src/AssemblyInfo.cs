using System.Reflection;

[assembly: AssemblyTitle("LiveMailTool")]
[assembly: AssemblyVersion("1.0.0.0")]
