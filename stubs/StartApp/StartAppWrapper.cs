// Stand-in for the StartApp ad plugin: ad networks are not rebuilt. No exit ad is ever shown, so
// onBackPressed returns false and the caller exits.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() { Console.WriteLine("ad: StartApp ad loaded"); }
        public static bool onBackPressed(string gameObjectName) { return false; }
    }
}
