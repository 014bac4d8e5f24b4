/*
 * Checks the entered credentials against a user record fetched from Firebase when the stored
 * network status is Internet, or from SQLite otherwise, and verifies the password against the
 * record's hash and salt. The network status given at construction picks the data source and is
 * passed on to the Home or Registration page opened modally.
 */
using System;
using BOOSTER.Data;
using BOOSTER.Models;
using BOOSTER.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER {
  [XamlCompilation (XamlCompilationOptions.Compile)]
  public partial class LoginView : ContentPage {

    public NetworkAccess CurrentNetworkStatus { get; set; }

    public LoginView(NetworkAccess currentNetworkStatus) {
      InitializeComponent();

      this.CurrentNetworkStatus = currentNetworkStatus;

    }

    /// <summary>
    /// Authenticate using SQLite if network connection is not available. 
    /// Authenticate using Firebase if network conneciton is available. 
    /// </summary>
    async void Authenticate_OnClicked(object sender, EventArgs e) {

      Users user = null;

      if (String.IsNullOrEmpty(Entry_Username.Text) || String.IsNullOrEmpty(Entry_Password.Text)) {
        await DisplayAlert("Empty Values", "Please enter Username and Password", "OK");
      } else {

        // Only NetworkAccess.Internet uses Firebase; ConstrainedInternet, Local, None and Unknown
        // all fall back to SQLite.
        if (CurrentNetworkStatus == NetworkAccess.Internet) {

          user = await FirebaseHelper.GetUser(Entry_Username.Text);

        } else {
          user = await SQLHelper.GetUser(Entry_Username.Text);
        }

        if (user != null) {

          bool passwordVerified = SecurePasswordHasher.Verify(Entry_Password.Text, user.Password, user.Salt);

          if (!passwordVerified) {
            await DisplayAlert("Login", "Login failed .. Please try again ", "OK");
            Entry_Username.Text = "";
            Entry_Password.Text = "";

          } else {
            await DisplayAlert("Login", "Login Success ", "OK");

            // The fields are not cleared on success, so the username is still available to pass to
            // Home.
            await Navigation.PushModalAsync(new Home(Entry_Username.Text,this.CurrentNetworkStatus));

          }

        } else {
          // An unknown username gets the same message as a wrong password, so the alert does not
          // reveal which check failed.
          await DisplayAlert("Login", "Login failed .. Please try again ", "OK");
          Entry_Username.Text = "";
          Entry_Password.Text = "";
        }
      }
    }

    void SignUp_OnClicked(object sender, EventArgs e) {
      Navigation.PushModalAsync(new Registration(CurrentNetworkStatus));
    }
    /// <summary>
    /// Returning true consumes the hardware back press, so back navigation cannot leave this page.
    /// </summary>
    protected override bool OnBackButtonPressed() {
      return true;
    }
  }
}
