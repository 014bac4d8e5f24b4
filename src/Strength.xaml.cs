/*
 * Shows the signed-in user's name in upper case and lets them jump to other pages through an
 * options picker. The button reveals and opens the picker, and each choice pushes a new modal page
 * that receives the same user name and network status.
 */
using BOOSTER.Data;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Strength : ContentPage
    {
        public string User { get; set; }
        public Xamarin.Essentials.NetworkAccess CurrentNetworkStatus { get; set; }

        /// <summary>
        /// UserName must not be null, because ToUpper is called on it right away.
        /// </summary>
        public Strength(string UserName, Xamarin.Essentials.NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();

            this.User = UserName;
            UserId.Text = this.User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
        }


        /// <summary>
        /// Focus opens the picker's list so one tap shows the choices.
        /// </summary>
        void OptionButton_Clicked(Object sender, EventArgs e)
        {
            picker.IsEnabled = true;
            picker.IsVisible = true;
            picker.Focus();
        }

        /// <summary>
        /// Index 0 opens Home, 1 ChangePassword and 2 LoginView; any other index, such as -1, does
        /// nothing.
        /// </summary>
        void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = (Picker)sender;
            int selectedIndex = picker.SelectedIndex;

            if (selectedIndex == 0)
            {
                // The push is not awaited, so the handler returns before the modal page appears.
                _ = Navigation.PushModalAsync(new BOOSTER.Views.Home(User, CurrentNetworkStatus));
            }
            else if (selectedIndex == 1)
            {
                _ = Navigation.PushModalAsync(new BOOSTER.Views.ChangePassword(User, CurrentNetworkStatus));
            }
            else if (selectedIndex == 2)
            {
                _ = Navigation.PushModalAsync(new BOOSTER.LoginView(CurrentNetworkStatus));
            }
        }
    }
}
