using System;
using System.IO;
using System.Linq;
using BOOSTER;
using BOOSTER.Views;
using Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace BOOSTER.Tests
{
    /// <summary>
    /// One fresh HOME with a Documents folder for the whole run, so the local database and the
    /// online store start empty, and the platform set up once.
    /// </summary>
    public class AppFixture
    {
        public AppFixture()
        {
            var home = Path.Combine(Path.GetTempPath(), "booster-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            TextPlatform.Init();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// Drives the app as the platform joins it: the page on the screen, its entries, buttons,
    /// pickers and the alerts it shows.
    /// </summary>
    [Collection("App")]
    public abstract class AppTest
    {
        protected static string Documents => Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Documents");

        protected static App Start(NetworkAccess access)
        {
            Environment.SetEnvironmentVariable("NETWORK_ACCESS", access.ToString());
            var app = new App();
            TextPlatform.Start(app);
            TextPlatform.Alerts.Clear();
            return app;
        }

        protected static Page Screen => TextPlatform.Screen;

        protected static AlertArguments LastAlert => TextPlatform.Alerts.LastOrDefault();

        protected static T View<T>(string name) where T : Element => Screen.FindByName<T>(name);

        protected static void Type(string name, string text) => View<Entry>(name).Text = text;

        protected static void Click(string text) =>
            Screen.Descendants().OfType<Button>().Single(b => b.Text == text).SendClicked();

        protected static void Back() => Screen.Navigation.PopModalAsync();

        /// <summary>
        /// Signs up from the login screen; Home opens on success.
        /// </summary>
        protected static void SignUp(string user, string password, string confirm = null)
        {
            Click("Sign Up");
            Register(user, password, confirm);
        }

        protected static void Register(string user, string password, string confirm = null)
        {
            Type("Reg_Username", user);
            Type("Reg_Password1", password);
            Type("Reg_Password2", confirm ?? password);
            Click("Register");
        }

        protected static void SignIn(string user, string password)
        {
            Type("Entry_Username", user);
            Type("Entry_Password", password);
            Click("Authenticate");
        }

        /// <summary>
        /// A new user, signed up offline, on Home.
        /// </summary>
        protected static Home NewUserHome(string user)
        {
            Start(NetworkAccess.None);
            SignUp(user, "Abcdef1!");
            return Assert.IsType<Home>(Screen);
        }
    }
}
