/*
 * Installs a ResourceResolve handler on the current app domain that answers only requests from
 * this assembly. It maps the requested resource name to an assembly name through a table parsed
 * once from ClassResources.OwnString. It then loads that assembly on first use and caches it per
 * entry. Init must run before resolution is needed. A thread-static flag makes a nested resolution
 * on the same thread return null instead of recursing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace CysaVik
{
    internal static class zzz_IXDEVOObfuscation_DoNotRename
    {
        /// <summary>
        /// Identifies this assembly when filtering requests, and also serves as the lock object for
        /// building the table.
        /// </summary>
        private static readonly Assembly _FileRead = typeof(zzz_IXDEVOObfuscation_DoNotRename).Assembly;

        private static volatile Dictionary<string, OwnStringHolder> _ownStrings;
        [ThreadStatic] private static bool _Resolving;

        internal static void Init()
        {
            // Each call adds the handler again, so calling Init twice registers it twice.
            AppDomain.CurrentDomain.ResourceResolve += __IXDEVO_OWN_RESOURCE_RESOLVER;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly __IXDEVO_OWN_RESOURCE_RESOLVER(object sender, ResolveEventArgs args)
        {
            // Requests from other assemblies get null, which leaves them to other handlers.
            if (!ReferenceEquals(args.RequestingAssembly, _FileRead))
            {
                return null;
            }

            if (_Resolving)
            {
                return null;
            }

            return CacheOwnString(args.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly CacheOwnString(string themeUris)
        {
            // The flag is cleared in finally, so a throwing load does not block later resolutions
            // on this thread.
            _Resolving = true;
            try
            {
                InitSplittedOwnString();

                // An unknown resource name yields null rather than an exception.
                if (!_ownStrings.TryGetValue(themeUris, out var holder))
                {
                    return null;
                }
                return holder.Caching();
            }
            finally
            {
                _Resolving = false;
            }
        }

        /// <summary>
        /// Double-checked locking: the unlocked test is the fast path, and the locked test stops
        /// two threads from both building the table.
        /// </summary>
        private static void InitSplittedOwnString()
        {
            if (_ownStrings != null)
            {
                return;
            }
            lock (_FileRead)
            {
                if (_ownStrings != null) // necessary, due to might be set in the meantime till acquireing lock
                {
                    return;
                }

                var ownStrings = ClassResources.OwnString;
                // The format is entries separated by ':'. Within each entry, parts are separated
                // by '|', the first part is the assembly name and every later part is a resource
                // name mapped to it.
                var holders = ownStrings.Split(':');
                var length = holders.Length;

                var dictionary = new Dictionary<string, OwnStringHolder>(capacity: 3, comparer: StringComparer.Ordinal);
                for (var index = 0; index != length; index++)
                {
                    var holder = holders[index];
                    var splits = holder.Split('|');
                    var type = new OwnStringHolder(splits[0]);
                    for (int i = 0, splitsLength = splits.Length; i < splitsLength; i++)
                    {
                        if (i == 0)
                        {
                            continue;
                        }

                        var replace = splits[i];
                        // A resource name that appears twice makes Add throw. An entry without '|'
                        // adds nothing.
                        dictionary.Add(replace, type);
                    }
                }

                _ownStrings = dictionary; // this write keep dictionary fully consistence (otherwise caller might ask into a currently creating dict)
            }
        }

        private sealed class OwnStringHolder
        {
            private readonly string _uri;
            private volatile Assembly _assembly;

            internal OwnStringHolder(string uri)
            {
                _uri = uri;
            }

            /// <summary>
            /// Loads lazily under a lock on the holder. A null result is not cached, so the next
            /// request tries the load again.
            /// </summary>
            internal Assembly Caching()
            {
                if (_assembly == null)
                {
                    lock (this)
                    {
                        if (_assembly == null) // in lock check necessary, due to chaching thread might overtake this on another
                        {
                            _assembly = LoadReferencedAssembly(_uri);
                        }
                    }
                }
                return _assembly;
            }

            private static Assembly LoadReferencedAssembly(string name)
            {
                // If the helper returns null, the assembly is loaded by name. Assembly.Load throws
                // if that fails.
                return ZZZ_Utils_GetSpecialTextOfllford41W0DutyDutyDutyReloaded.GetOutdatedLoadOfAssemblyWillBeNotUsed(name)
                    ?? Assembly.Load(name); // in this backup case should never happen, so try none outdated version of it
            }
        }
    }
}
