/*
 * Sets up the Xamarin.Forms application with MainPage as its root page; the start, sleep and
 * resume hooks do nothing.
 */
using Xamarin.Forms;

namespace DorveRen
{
    public partial class App : Application
    {
        public App ()
        {
            InitializeComponent();

            MainPage = new MainPage();
        }

        protected override void OnStart ()
        {
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
        }
    }
}
