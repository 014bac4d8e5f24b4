/*
 * Shows the user's name in upper case and offers an option picker that opens another page modally.
 * The user name and network status given to the constructor are passed to whichever page is
 * chosen.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BOOSTER.Data;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Breathing : ContentPage
    {
        public string User { get; set; }
        public NetworkAccess CurrentNetworkStatus { get; set; }
        /// <summary>
        /// UserName must not be null, because ToUpper is called on it. The network status is stored
        /// unchanged for later navigation.
        /// </summary>
        public Breathing(string UserName, NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();
            User = UserName;
            UserId.Text = User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
        }
        private void OptionButton_Clicked(object sender, EventArgs e)
        {
            // The picker is enabled and made visible before Focus is called on it.
            picker.IsEnabled = true;
            picker.IsVisible = true;
            picker.Focus();
        }

        private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 opens Home, 1 opens ChangePassword and 2 opens the login view. Any other
            // index, such as -1 when nothing is selected, opens nothing.
            var selectedIndex = ((Picker)sender).SelectedIndex;
            if (selectedIndex == 0)
            {
                Navigation.PushModalAsync(new Views.Home(User,CurrentNetworkStatus));
            }
            else if (selectedIndex == 1)
            {
                Navigation.PushModalAsync(new Views.ChangePassword(User, CurrentNetworkStatus));
            }
            else if (selectedIndex == 2)
            {
                // The login view receives only the network status, not the user name.
                Navigation.PushModalAsync(new LoginView(CurrentNetworkStatus));
            }
        }

    }
}
