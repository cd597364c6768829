using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Threading;

static class AssemblyResolver{
    static readonly System.Reflection.Assembly OwnAssembly;
    static volatile System.Collections.Generic.Dictionary<string, LazyAssembly> resourceMap;
    [System.ThreadStatic] static bool isResolving;

    static AssemblyResolver(){
        OwnAssembly=typeof(AssemblyResolver).Assembly;
    }

    internal static void Register(){
        AppDomain.CurrentDomain.ResourceResolve+=new ResolveEventHandler(OnResourceResolve);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static System.Reflection.Assembly OnResourceResolve(object sender,ResolveEventArgs args){
        // Only requests made by this assembly are answered; others go to other handlers.
        if(!object.ReferenceEquals(args.RequestingAssembly,OwnAssembly)){
            return null;
        }
        // A lookup can raise this event again on the same thread while the map or an assembly is
        // being loaded, so the nested request gets null instead of recursing.
        if(isResolving){
            return null;
        }
        return ResolveResource(args.Name);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static System.Reflection.Assembly ResolveResource(string resourceName){
        isResolving=true;
        try{
            EnsureResourceMap();
            LazyAssembly lazyAssembly;
            if(!resourceMap.TryGetValue(resourceName,out lazyAssembly)){
                return null;
            }
            return lazyAssembly.GetAssembly();
        }finally{
            // Reset even on failure so the thread is not left refusing lookups.
            isResolving=false;
        }
    }

    static void EnsureResourceMap(){
        if(resourceMap!=null){
            return;
        }
        System.Reflection.Assembly syncRoot=OwnAssembly;
        Monitor.Enter(syncRoot);
        try{
            if(resourceMap!=null){
                return;
            }
            string mapText=ResourceStringLoader.ResolveString(845488624);
            // Entries are split on ':' and fields on '|'. The first field is an assembly name and
            // the rest are resource names, so "A|x|y" maps x and y to one shared LazyAssembly. A
            // duplicate resource name throws.
            string[] entries=mapText.Split(new[]{':'});
            int entryCount=entries.Length;
            var map=new Dictionary<string,LazyAssembly>(1,StringComparer.Ordinal);
            for(int entryIndex=0;entryIndex!=entryCount;entryIndex++){
                string entry=entries[entryIndex];
                string[] parts=entry.Split(new[]{'|'});
                var lazyAssembly=new LazyAssembly(parts[0]);
                int partCount=parts.Length;
                for(int partIndex=1;partIndex!=partCount;partIndex++){
                    string resourceName=parts[partIndex];
                    map.Add(resourceName,lazyAssembly);
                }
            }
            // Published only once fully built, so lock-free readers never see a partial map.
            resourceMap=map;
        }finally{
            Monitor.Exit(syncRoot);
        }
    }

    sealed class LazyAssembly{
        readonly string assemblyName;
        volatile System.Reflection.Assembly loadedAssembly;

        internal LazyAssembly(string name){
            assemblyName=name;
        }

        internal System.Reflection.Assembly GetAssembly(){
            if(loadedAssembly!=null){
                return loadedAssembly;
            }
            System.Reflection.Assembly assembly=null;
            // If loading throws, nothing is cached and the next call retries.
            lock(this){
                assembly=this.loadedAssembly;
                if(assembly==null){
                    assembly=LoadAssembly(assemblyName);
                    this.loadedAssembly=assembly;
                }
            }
            return assembly;
        }

        static System.Reflection.Assembly LoadAssembly(string name){
            System.Reflection.Assembly embedded=EmbeddedAssemblyLoader.LoadAssembly(name);
            if(embedded!=null){
                return embedded;
            }
            return System.Reflection.Assembly.Load(name);
        }
    }
}
