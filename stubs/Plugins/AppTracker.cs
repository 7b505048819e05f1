// Stand-in for the AppTracker ad SDK: a module is ready once cached and not yet shown; showing it
// uses it up.
using System;
using System.Collections.Generic;

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void startSession(string apiKey) => Console.WriteLine("AppTracker: session started");

        public static void loadModuleToCache(string module)
        {
            cached.Add(module);
            Console.WriteLine("AppTracker: " + module + " cached");
        }

        public static bool isAdReady(string module) => cached.Contains(module);

        public static void loadModule(string module)
        {
            cached.Remove(module);
            Console.WriteLine("AppTracker: " + module + " ad shown");
        }
    }
}
