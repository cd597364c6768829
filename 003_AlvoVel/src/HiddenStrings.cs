using System.IO;
using System.Reflection;

// Stand-ins for the hidden-string lookups of CatchUpArguments.cs (aj.hd) and AssemblyResolver.cs
// (ResourceStringLoader.ResolveString): their tables are not in the tree, so a key gives the same
// neutral text as StringDecryptor.Decrypt. Nothing is decoded.
internal static class aj
{
    internal static string hd(int id)
    {
        return StringDecryptor.Decrypt(id);
    }
}

internal static class ResourceStringLoader
{
    internal static string ResolveString(int id)
    {
        return StringDecryptor.Decrypt(id);
    }
}

/// <summary>
/// Loads an assembly embedded in this program as a manifest resource of that name. No assemblies
/// are embedded here, so it finds none and returns null (AssemblyResolver then uses Assembly.Load).
/// </summary>
internal static class EmbeddedAssemblyLoader
{
    internal static Assembly LoadAssembly(string name)
    {
        using (Stream stream = typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceStream(name))
        {
            if (stream == null)
                return null;
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return Assembly.Load(memory.ToArray());
            }
        }
    }
}
