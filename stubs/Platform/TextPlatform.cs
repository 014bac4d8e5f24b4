// Stand-in for the phone's Xamarin.Forms platform: it sets up Xamarin.Forms, shows the app's pages
// (MainPage, and each modal that the app pushes) and answers each alert with its button.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Platform
{
    public static class TextPlatform
    {
        static Application app;

        /// <summary>
        /// Each alert the app has shown, in order.
        /// </summary>
        public static readonly List<AlertArguments> Alerts = new List<AlertArguments>();

        /// <summary>
        /// Where alerts are printed as they come, when set.
        /// </summary>
        public static TextWriter Out { get; set; }

        /// <summary>
        /// What Xamarin.Forms needs before the app is created.
        /// </summary>
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(TextPlatform), Page.AlertSignalName, (page, alert) =>
            {
                Alerts.Add(alert);
                Out?.WriteLine("ALERT " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                alert.SetResult(alert.Accept != null);
            });
        }

        /// <summary>
        /// Shows the app's main page and starts it.
        /// </summary>
        public static void Start(Application application)
        {
            app = application;
            app.ModalPushing += (sender, e) => e.Modal.IsPlatformEnabled = true;
            app.MainPage.IsPlatformEnabled = true;
            app.SendStart();
        }

        /// <summary>
        /// The page on the screen: the top of the app's modal stack, else MainPage.
        /// </summary>
        public static Page Screen => app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
    }
}
