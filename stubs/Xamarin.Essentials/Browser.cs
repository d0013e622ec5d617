// Stand-in for Xamarin.Essentials on the stand-in device (stubs/Android): prints the link it is handed.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"browser ({launchMode}): {uri}");
            return Task.CompletedTask;
        }
    }
}
