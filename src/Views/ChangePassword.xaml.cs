/*
 * Lets a user change their password on a page built with a username and the network state at that
 * moment. On the button press, the handler loads the user record from Firebase when the status is
 * Internet, or from the local SQL store otherwise. It then checks the old password against the
 * stored hash and salt, requires the two new entries to match, and saves the new password with a
 * freshly generated salt. Each failure shows an alert and clears the password boxes through
 * resetPasswordFields. A picker navigates to other pages, passing on the same user and network
 * state.
 */
using System;
using BOOSTER.Data;
using BOOSTER.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePassword : ContentPage
    {
        /// <summary>
        /// Holds the name given at construction; navigation passes this on rather than the editable
        /// Username box text.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Set in the constructor and read by the handlers to choose between the Firebase and SQL
        /// helpers.
        /// </summary>
        public NetworkAccess CurrentNetworkStatus { get; set; }

        public ChangePassword(string UserName, NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();

            User = UserName;
            Username.Text = User;
            // Shows the name upper-cased, so "alice" appears as "ALICE", while Username keeps the
            // original case used for lookups.
            UserId.Text = User.ToUpper();

            CurrentNetworkStatus = currentNetworkStatus;
        }

        private async void ChangePass_OnClicked(object sender, EventArgs e)
        {
            // The lookup uses the current box text, which the user may have edited since the page
            // opened.
            if (Username.Text != "")
            {
                Users user = null;

                // Any status other than Internet, such as None or Local, falls through to the
                // local SQL store.
                switch (CurrentNetworkStatus)
                {
                    case NetworkAccess.Internet:
                        user = await FirebaseHelper.GetUser(Username.Text);

                        break;

                    default:
                        user = await SQLHelper.GetUser(Username.Text);

                        break;
                }

                //First check that user exists
                if (user != null)
                {

                    // All three password boxes must be non-empty before verification is attempted.
                    if (!string.IsNullOrEmpty(Old_Password.Text) && !string.IsNullOrEmpty(New_Password1.Text) && !string.IsNullOrEmpty(New_Password2.Text))
                    {
                        //if you have not entered anything in any of 
                        //the text boxes 
                        if (SecurePasswordHasher.Verify(Old_Password.Text, user.Password, user.Salt))
                        {
                            //make sure old password is true
                            if (New_Password1.Text == New_Password2.Text)//new passwords match
                            {
                                // One salt is generated per change and sent to both stores, so the
                                // remote and local records receive the same value.
                                var newSalt = SecurePasswordHasher.GetSalt();
                                // Firebase is written only when online; the local store is written
                                // in either case, after the remote write.
                                if (CurrentNetworkStatus == NetworkAccess.Internet)
                                {
                                    await FirebaseHelper.UpdatePassword(user.Username, New_Password1.Text, newSalt);
                                }
                                await SQLHelper.UpdatePassword(user.Username, New_Password1.Text, newSalt);

                                await DisplayAlert("Success", "Password Updated Successfully", "OK");
                                await Navigation.PushModalAsync(new Home(User, CurrentNetworkStatus));

                            }
                            else//something failed alert user
                            {
                                await DisplayAlert("Failure", "Passwords dont match, update failed", "OK");
                                resetPasswordFields();

                            }
                        }
                        else//something failed alert user
                        {
                            await DisplayAlert("Failure", "Password update failed", "OK");
                            resetPasswordFields();
                        }
                    }
                    else//standard failed entry
                    {
                        await DisplayAlert("Password Change Failed", "Please enter credintails", "OK");
                        Username.Text = "";
                        resetPasswordFields();
                    }
                }
                else//standard failed entry
                {
                    await DisplayAlert("Password Change Failed", "Please enter credintails", "OK");
                    Username.Text = "";
                    resetPasswordFields();
                }
            }
            else
            {
                await DisplayAlert("Password Change Failed", "Please enter a username", "OK");
                Username.Text = "";
                resetPasswordFields();
            }
        }

        /// <summary>
        /// Callers that also need the username cleared set Username.Text themselves before calling
        /// this.
        /// </summary>
        private void resetPasswordFields()
        {
            Old_Password.Text = "";
            New_Password1.Text = "";
            New_Password2.Text = "";
            Username.Focus();
        }

        private void OptionButton_Clicked(object sender, EventArgs e)
        {
            // Makes the picker usable and focused; its choice is handled by
            // OnPickerSelectedIndexChanged.
            picker.IsEnabled = true;
            picker.IsVisible = true;
            picker.Focus();

        }

        /// <summary>
        /// Index 0 opens Home, 1 opens a new ChangePassword, and 2 opens LoginView; any other
        /// index, such as -1 after the selection is cleared, does nothing. These pushes are not
        /// awaited.
        /// </summary>
        private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndex = ((Picker)sender).SelectedIndex;
            switch (selectedIndex)
            {
                case 0:

                    Navigation.PushModalAsync(new Home(User, CurrentNetworkStatus));

                    break;

                case 1:
                    Navigation.PushModalAsync(new ChangePassword(User, CurrentNetworkStatus));
                    break;

                case 2:
                    Navigation.PushModalAsync(new LoginView(CurrentNetworkStatus));
                    break;
            }
        }

    }
}
