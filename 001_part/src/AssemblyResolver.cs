/*
 * Serves manifest resources that this assembly asks for. It builds a name table once from a
 * constant list, then loads the matching assembly lazily. Double-checked locking over volatile
 * fields lets threads share the table and reuse a loaded assembly. A per-thread flag stops nested
 * resolves.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

static class AssemblyResolver
{
    static readonly Assembly executingAssembly;
    /// <summary>
    /// Null until EnsureResources publishes the finished table, which is never replaced afterwards.
    /// </summary>
    static volatile Dictionary<string, LazyAssembly> resources;
    [ThreadStatic]
    static bool isResolving;

    static AssemblyResolver()
    {
        executingAssembly = typeof(AssemblyResolver).Assembly;
    }

    internal static void RegisterResolver()
    {
        AppDomain.CurrentDomain.ResourceResolve += HandleResourceResolve;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Assembly HandleResourceResolve(object sender, ResolveEventArgs args)
    {
        if (args.RequestingAssembly != executingAssembly)
            return null;
        // Loading the assembly can raise ResourceResolve again on this thread; returning null
        // there prevents endless recursion.
        if (isResolving)
            return null;
        return ResolveResource(args.Name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Assembly ResolveResource(string shortName)
    {
        isResolving = true;
        try
        {
            EnsureResources();
            LazyAssembly resource;
            if (!resources.TryGetValue(shortName, out resource))
                return null;
            return resource.GetAssembly();
        }
        finally
        {
            isResolving = false;
        }
    }

    static void EnsureResources()
    {
        if (resources == null)
        {
            var assembly = executingAssembly;
            lock (assembly)
            {
                if (resources == null)
                {
                    // Entries are split on ':' and then on '|'; for example 'A.dll|r1|r2' maps r1
                    // and r2 to one loader for A.dll.
                    const string resourceNames = "IKVM.OpenJDK.ClassLibrary.dll:IKVM.OpenJDK.Text.dll:IKVM.OpenJDK.Util.dll";
                    var parts = resourceNames.Split(':');
                    var temp = new Dictionary<string, LazyAssembly>(parts.Length, StringComparer.Ordinal);
                    for (int i = 0; i != parts.Length; i++)
                    {
                        string resourceName = parts[i];
                        var parts2 = resourceName.Split('|');
                        var assemblyResource = new LazyAssembly(parts2[0]);
                        for (int j = 1, j2 = parts2.Length; j != j2; j++)
                        {
                            string assemblyName = parts2[j];
                            // A duplicate resource name makes Add throw, and the table stays
                            // unpublished.
                            temp.Add(assemblyName, assemblyResource);
                        }
                    }

                    // Published only when complete, so unlocked readers never see a partial
                    // dictionary.
                    resources = temp;
                }
            }
        }
    }

    private sealed class LazyAssembly
    {
        readonly string name;
        volatile Assembly assembly;

        internal LazyAssembly(string name)
        {
            this.name = name;
        }

        internal Assembly GetAssembly()
        {
            if (assembly == null)
            {
                var _lock = this;
                lock (_lock)
                {
                    // A second check under the lock stops two threads loading the same assembly;
                    // if the load returns null, a later call tries again.
                    if (assembly == null)
                    {
                        assembly = ReadAssemblyFromManifestResourceStream(name);
                    }
                }
            }

            return assembly;
        }

        static Assembly ReadAssemblyFromManifestResourceStream(string name)
        {
            // Falls back to Assembly.Load with the same name when the embedded lookup returns
            // null.
            return EmbeddedAssemblyFinder.GetAssemblyFromOwnManifestResourceStream(name) ?? Assembly.Load(name);
        }
    }
}
