/*
 * Hosts a web view that loads a login page and sends selected links outside it: telephone links,
 * listed sites and addresses containing certain words go to the system, and upi links go to an
 * external browser. The back button asks before ending the process.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DorveRen
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            
            ElreliaApp.Source = "https://portal.jewelshop.example/Login";
            ElreliaApp.Navigating += (sender, e) =>
            {
                // Matching is by prefix or substring, so any one match cancels loading inside the
                // view and hands the address to the system instead.
                if (e.Url.StartsWith("tel:") || e.Url.StartsWith("https://jewelshop.example/") || e.Url.StartsWith("https://www.youtube.com") || e.Url.StartsWith("https://www.facebook.com") || e.Url.StartsWith("https://play.google.com/") || e.Url.StartsWith("https://apps.apple.com/") || e.Url.StartsWith("https://www.instagram.com") || e.Url.StartsWith("https://www.linkedin.com") || e.Url.StartsWith("https://www.erpvendor.example") || e.Url.StartsWith("https://www.pinterest.com/") || e.Url.StartsWith("https://seal.godaddy.com/") || e.Url.StartsWith("https://www.google.co.in/maps") || e.Url.Contains("TermsAndConditions") || e.Url.Contains("PopupOpen") || e.Url.Contains("Disclaimer") || e.Url.Contains("PrivacyPolicy") || e.Url.Contains("RefundPolicy") || e.Url.Contains("ShippingPolicy") || e.Url.Contains("PDFHandler"))
                {
                    e.Cancel = true;
                    Device.OpenUri(new System.Uri(e.Url));
                } else if(e.Url.StartsWith("upi://"))
                {
                    e.Cancel = true;
                    // The task is discarded, so the handler returns without waiting for the
                    // browser.
                    _ = Browser.OpenAsync(e.Url, BrowserLaunchMode.External);
                }
            };
        }
        protected override bool OnBackButtonPressed()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var result = await Application.Current.MainPage.DisplayAlert("", "Are you sure to exit?", "Yes", "No");
                    if (result == true)
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                });
                // Returning true stops the default back behaviour, and the dialog shows later on
                // the main thread, so the app exits only on Yes.
                return true;
            }
            catch (System.Exception)
            {
                // The back press is still consumed if scheduling the dialog throws.
                return true;
            }
        }
    }
}
