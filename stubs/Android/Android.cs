// Stand-in for an Android device and Xamarin.Forms' Android platform: starts the launcher activity,
// prints what the app shows or opens, and reads links to tap, "back" and alert answers from standard input.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        protected virtual void OnCreate(Bundle savedInstanceState) { }
    }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// An empty body here, unlike Xamarin.Essentials, which uses this activity to track the
        /// current activity and its lifecycle.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) { }
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Activity activity, Bundle bundle)
        {
            var services = DispatchProxy.Create<IPlatformServices, PlatformServices>();
            Device.PlatformServices = services;
            DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, PlatformServices>());
            MessagingCenter.Subscribe<Page, AlertArguments>(services, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"alert: {alert.Message} ({alert.Accept}/{alert.Cancel})");
                alert.SetResult(Console.ReadLine() == alert.Accept);
            });
        }
    }

    public class PlatformServices : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args)
        {
            switch (method.Name)
            {
                // Runs the action at once on the calling thread, unlike Xamarin.Forms on Android,
                // which posts it to the UI thread's queue.
                case "BeginInvokeOnMainThread": ((Action)args[0])(); return null;
                case "OpenUriAction": Console.WriteLine($"opened outside the app: {args[0]}"); return null;
                case "GetAssemblies": return AppDomain.CurrentDomain.GetAssemblies();
                // Always reports a light theme, unlike Xamarin.Forms, which reads the device's
                // current setting.
                case "get_RequestedTheme": return OSAppTheme.Light;
                case "GetSystemResources": return new ResourceDictionary();
                default: throw new NotImplementedException(method.Name);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Page page;

        protected void LoadApplication(Application application)
        {
            page = application.MainPage;
            page.IsPlatformEnabled = true;
            Console.WriteLine($"web view: {((UrlWebViewSource)WebView.Source).Url}");
        }

        WebView WebView => (WebView)((ContentPage)page).Content;

        // The device: starts the activity that says MainLauncher, as Android does from the manifest,
        // then takes each line of input as a link tapped in the web view, or "back" for the back key.
        static void Main()
        {
            var type = typeof(Activity).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (FormsAppCompatActivity)Activator.CreateInstance(type);
            activity.OnCreate(null);
            for (string url; (url = Console.ReadLine()) != null;)
            {
                if (url == "back")
                {
                    activity.page.SendBackButtonPressed();
                    continue;
                }
                var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
                ((IWebViewController)activity.WebView).SendNavigating(navigating);
                if (!navigating.Cancel)
                {
                    activity.WebView.Source = url;
                    Console.WriteLine($"web view: {url}");
                }
            }
        }
    }
}
