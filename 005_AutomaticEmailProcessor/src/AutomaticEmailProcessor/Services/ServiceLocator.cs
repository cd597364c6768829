using System;
using System.Collections.Generic;

namespace AutomaticEmailProcessor.Services
{
    /// <summary>
    /// Holds one instance per service type for the whole GUI process. App registers the services
    /// at start-up; view models and services look them up by type.
    /// </summary>
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> _services = new();
        private static readonly object _lock = new();

        /// <summary>A later registration of the same type replaces the earlier one.</summary>
        public static void Register<T>(T instance) where T : class
        {
            lock (_lock)
                _services[typeof(T)] = instance;
        }

        public static bool TryGet<T>(out T? instance) where T : class
        {
            lock (_lock)
            {
                if (_services.TryGetValue(typeof(T), out var value))
                {
                    instance = (T)value;
                    return true;
                }
            }
            instance = null;
            return false;
        }

        /// <summary>Throws when the type was never registered.</summary>
        public static T Get<T>() where T : class
        {
            if (TryGet<T>(out var instance))
                return instance!;
            throw new InvalidOperationException(typeof(T).Name + " is not registered.");
        }
    }
}
