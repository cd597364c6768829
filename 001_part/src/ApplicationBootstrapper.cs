/// <summary>
/// Called by StartupHost.Main: serves the embedded assemblies, then runs the program.
/// </summary>
static class ApplicationBootstrapper
{
	internal static void Start()
	{
		AssemblyResolver.RegisterResolver();
		Program.Run();
	}
}

/// <summary>
/// Reads an assembly embedded in this program as a manifest resource of that name. No assemblies
/// are embedded here, so it finds none and returns null (AssemblyResolver then uses Assembly.Load).
/// </summary>
static class EmbeddedAssemblyFinder
{
	internal static System.Reflection.Assembly GetAssemblyFromOwnManifestResourceStream(string name)
	{
		using (var stream = typeof(EmbeddedAssemblyFinder).Assembly.GetManifestResourceStream(name))
		{
			if (stream == null)
				return null;
			using (var memory = new System.IO.MemoryStream())
			{
				stream.CopyTo(memory);
				return System.Reflection.Assembly.Load(memory.ToArray());
			}
		}
	}
}
