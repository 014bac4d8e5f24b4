/*
 * Drives sign-up, sign-in, password change and the gear menu through the pages, checking what
 * reaches the local database (SQLHelper) and the online store (FirebaseHelper). Start sets the
 * network status before it creates a new app, and each test chooses Internet or None to pick the
 * stores involved. User names differ between tests because both stores last for the whole test
 * run.
 */
using System.Text;
using System.Threading.Tasks;
using BOOSTER.Data;
using BOOSTER.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BOOSTER.Tests
{
    public class AccountTests : AppTest
    {
        [Fact]
        public async Task SignUpStoresASaltedHashLocallyAndOnlineWhenOnline()
        {
            NewUserHome("offline");
            var user = await SQLHelper.GetUser("offline");
            Assert.NotEqual("Abcdef1!", user.Password);
            Assert.True(SecurePasswordHasher.Verify("Abcdef1!", user.Password, user.Salt));
            // No character of the salt is lost when the hash encodes it.
            Assert.Equal(user.Salt, Encoding.ASCII.GetString(Encoding.ASCII.GetBytes(user.Salt)));
            Assert.Null(await FirebaseHelper.GetUser("offline"));

            Start(NetworkAccess.Internet);
            SignUp("online", "Abcdef1!");
            Assert.IsType<Home>(Screen);
            Assert.NotNull(await SQLHelper.GetUser("online"));
            user = await FirebaseHelper.GetUser("online");
            Assert.True(SecurePasswordHasher.Verify("Abcdef1!", user.Password, user.Salt));
        }

        [Fact]
        public async Task SignUpRefusesBadInput()
        {
            NewUserHome("taken");
            Start(NetworkAccess.None);
            Click("Sign Up");
            // Each row is one bad registration and the alert text it must raise. The page must
            // stay on Registration and nothing may be stored, except that the existing user
            // "taken" keeps its original password.
            foreach (var (name, password, confirm, message) in new[] {
                ("", "Abcdef1!", "Abcdef1!", "Enter a username"),
                ("taken", "Xyzxyz1!", "Xyzxyz1!", "Username already exist"),
                ("nopass", "", "", "Passwords must be entered"),
                ("weak", "abcdefgh", "abcdefgh", "Password must contain"),
                ("differ", "Abcdef1!", "Abcdef2!", "Passwords do not match") })
            {
                Register(name, password, confirm);
                Assert.Contains(message, LastAlert.Message);
                Assert.IsType<Registration>(Screen);
                var user = await SQLHelper.GetUser(name);
                Assert.True(name == "taken" ? SecurePasswordHasher.Verify("Abcdef1!", user.Password, user.Salt) : user == null);
            }
        }

        [Fact]
        public void SignInChecksThePasswordInTheStoreOfTheNetworkStatus()
        {
            // "local" exists only in the local database and "cloud" in both stores. So "local"
            // signing in with Internet fails while "cloud" succeeds, which shows which store each
            // network status checks.
            NewUserHome("local");
            Start(NetworkAccess.Internet);
            SignUp("cloud", "Abcdef1!");

            Start(NetworkAccess.None);
            SignIn("local", "Abcdef1!");
            Assert.IsType<Home>(Screen);

            Start(NetworkAccess.Internet);
            SignIn("local", "Abcdef1!");
            Assert.Contains("Login failed", LastAlert.Message);
            SignIn("cloud", "Abcdef1!");
            Assert.IsType<Home>(Screen);

            Start(NetworkAccess.None);
            SignIn("local", "Wrong12!");
            Assert.Contains("Login failed", LastAlert.Message);
            // A failed sign-in clears both entries, so typing only the name again gives the "Empty
            // Values" alert and stays on LoginView.
            Assert.Equal("", View<Entry>("Entry_Username").Text);
            Assert.Equal("", View<Entry>("Entry_Password").Text);
            Type("Entry_Username", "local");
            Click("Authenticate");
            Assert.Equal("Empty Values", LastAlert.Title);
            Assert.IsType<LoginView>(Screen);
        }

        [Theory]
        [InlineData(NetworkAccess.None)]
        [InlineData(NetworkAccess.Internet)]
        public void ChangedPasswordSignsInAndTheOldOneFails(NetworkAccess access)
        {
            // The access value goes into the name so the two theory cases do not collide on one
            // user in the shared stores.
            var name = "changer" + access;
            Start(access);
            SignUp(name, "Abcdef1!");
            // Index 1 opens ChangePassword, as the gear menu test checks. A wrong old password
            // must be refused before the right one is accepted.
            View<Picker>("picker").SelectedIndex = 1;
            Type("Old_Password", "Wrong12!");
            Type("New_Password1", "Newpass1!");
            Type("New_Password2", "Newpass1!");
            Click("Change Password");
            Assert.Equal("Password update failed", LastAlert.Message);

            Type("Old_Password", "Abcdef1!");
            Type("New_Password1", "Newpass1!");
            Type("New_Password2", "Newpass1!");
            Click("Change Password");
            Assert.Equal("Password Updated Successfully", LastAlert.Message);

            // A fresh app with the same status must accept only the new password.
            Start(access);
            SignIn(name, "Abcdef1!");
            Assert.Contains("Login failed", LastAlert.Message);
            SignIn(name, "Newpass1!");
            Assert.IsType<Home>(Screen);
        }

        [Fact]
        public void GearMenuOpensHomeChangePasswordAndLogin()
        {
            NewUserHome("gear");
            // Each picker index must open a new page of the listed type; Back pops it so the next
            // index starts from Home again.
            foreach (var (index, page) in new[] { (0, typeof(Home)), (1, typeof(ChangePassword)), (2, typeof(LoginView)) })
            {
                var home = Screen;
                View<Picker>("picker").SelectedIndex = index;
                Assert.IsType(page, Screen);
                Assert.NotSame(home, Screen);
                Back();
            }
        }
    }
}
