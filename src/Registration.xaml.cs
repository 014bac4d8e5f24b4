/*
 * Drives a sign-up screen: a button press checks the username, then the password, then stores a
 * salted hash and opens the home page. The network status passed to the constructor picks the data
 * source. Online, the username lookup goes to FirebaseHelper and the new user is written to both
 * Firebase and SQLite. Offline, only SQLHelper is used. Each failed check shows an alert and moves
 * focus back to the field to correct.
 */
using System;
using System.Text.RegularExpressions;
using BOOSTER.Data;
using BOOSTER.Models;
using BOOSTER.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class Registration : ContentPage
    {
        /// <summary>
        /// Set once at construction and never re-read from the device, so every click on this page
        /// uses the status that was passed in.
        /// </summary>
        public NetworkAccess CurrentNetworkStatus { get; set; }

        public Registration(NetworkAccess currentNetworkStatus)

		{

            InitializeComponent();
            CurrentNetworkStatus = currentNetworkStatus;

		}

        private async void Register_OnClicked(object sender, EventArgs e)
        {
            // Checks run in a fixed order: username present, username free, both passwords
            // entered, password pattern valid, passwords equal. The first failure ends the
            // attempt.
            if (!string.IsNullOrEmpty(Reg_Username.Text)) // if username is not empty
            {
               
                // A lookup result counts as taken only when its Username equals the entered text
                // exactly, so null or a name differing even in case lets registration continue.
                Users gUser;
                //CHECK IF USER EXISTS VIA THE INTERNET (FIREBASE) ELSE VIA SQLLITE
                if (CurrentNetworkStatus == NetworkAccess.Internet)
                {
                    gUser = await FirebaseHelper.GetUser(Reg_Username.Text);
                }
                else
                {
                    gUser = await SQLHelper.GetUser(Reg_Username.Text);
                }
                // IF USER NOT EXIST .. GO AHEAD
                if (gUser == null || gUser.Username != Reg_Username.Text)
                {
                  
                    // IF SOME TEXTS EXIST IN PASSWORD
                    if (!string.IsNullOrEmpty(Reg_Password1.Text) && !string.IsNullOrEmpty(Reg_Password2.Text))
                    {
                        //CHECK IF PASSWORD IS 8 TO 15 CHARACTERS WITH LOWERCASE, UPPERCASE, DIGIT AND SPECIAL CHARACTER
                        if (isValidPassword(Reg_Password1.Text))
                        {
                            //CHECK IF PASSWORDS MATCH
                            if (Reg_Password1.Text == Reg_Password2.Text)

                            {
                                
                                // A new salt is made for every registration and saved with the
                                // hash, so two users with the same password get different stored
                                // hashes.
                                string Salt = SecurePasswordHasher.GetSalt();
                                string hashedPass = SecurePasswordHasher.Hash(Reg_Password1.Text, Salt);

                                //CHECK IF NETWORK IS CONNECTED
                                if (CurrentNetworkStatus == NetworkAccess.Internet)
                                {
                                    // Firebase is written only when online, while the SQLite
                                    // insert below runs in both cases, keeping a local copy of
                                    // every account.
                                    await FirebaseHelper.AddUser(Reg_Username.Text, hashedPass,Salt);


                                }
                                
                                    //INSERT USER INTO SQLLITE ALWAYS
                                    await SQLHelper.AddUser(Reg_Username.Text, hashedPass,Salt);


                                await DisplayAlert("Success", Reg_Username.Text + " Added Successfully", "OK"); //display success msg

                                
                                // Home gets the new username and the same network status this page
                                // was built with.
                                await Navigation.PushModalAsync(new Home(Reg_Username.Text, CurrentNetworkStatus)); //go to home view
                            }
                            else
                            {
                                await DisplayAlert("Registration", "Registrtion Fail .. Passwords do not match ", "OK"); //display failure msg
                                Reg_Password1.Focus();
                               
                            }
                        }
                        else
                        {
                            await DisplayAlert("Registration", "Registrtion Fail .. Password must contain 1 Lowercase, 1 Uppercase, 1 numerical and one special character ", "OK"); //display failure msg
                            Reg_Password1.Focus();

                        }
                    }

                    else
                    {
                        await DisplayAlert("Registration", "Registrtion Fail .. Passwords must be entered ", "OK"); //display failure msg
                        Reg_Password1.Focus();
                    }
                }
                else
                {
                    await DisplayAlert("Registration Failed", "Username already exist .. Please try differnt user name ", "OK"); //display failure msg
                    // The taken name is cleared so the user starts the field again.
                    Reg_Username.Text = "";
                    Reg_Username.Focus();

                }

            }
            else
            {
                await DisplayAlert("Registration Failed", "Enter a username ", "OK"); //display failure msg
                Reg_Username.Text = "";
                Reg_Username.Focus();
            }

        }


        private void Login_OnClicked(object sender, EventArgs e)
        {

            // Hands the same network status on to the login page.
            Navigation.PushModalAsync(new LoginView(CurrentNetworkStatus)); //go to login view
        }

        //PASSWORD CHECKER
        public static bool isValidPassword(string inputPassword)
        {
            // The lookaheads demand at least one lowercase letter, one uppercase letter, one digit
            // and one character that is none of these, and the anchored .{8,15} limits length. For
            // example, Abcdef1! (8 characters) passes, while abcdef1! fails for lack of an
            // uppercase letter.
            var regex = new Regex(@"(^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)(?=.*[^\da-zA-Z]).{8,15}$)");

            if (regex.IsMatch(inputPassword))
            {
                return true;
            }

            return false;
        }
    }
}
