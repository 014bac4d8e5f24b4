/*
 * Acts as the hub page: it keeps the username and network status given to its constructor and
 * passes both to each feature page it opens as a modal. An option button shows a picker whose
 * selected index picks the next page. The hardware back button is blocked here.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Home
    {
        public string User { get; set; }
        public NetworkAccess CurrentNetworkStatus { get; set; }
        
        public Home(string Username, NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();
            User = Username;
            // Shows the name in upper case; a null Username makes this line throw.
            UserId.Text = User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
        }

        private void ScoresButton_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Score_Main(User, CurrentNetworkStatus));
        }
        
        private void BreathingButton_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Breathing(User, CurrentNetworkStatus));
        }

        private void FormButton_OnClicked(object sender, EventArgs e)
        {
            // Unlike the other pages, this one gets neither the user nor the network status.
            Navigation.PushModalAsync(new FormDrawVert());
        }

        private void HeartRateButton_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new HeartRate(User, CurrentNetworkStatus));  
        }

        private void StrengthButton_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Strength(User, CurrentNetworkStatus));
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the back button cannot leave this
            // page.
            return true;
        }

        private void OptionButton_Clicked(object sender, EventArgs e)
        {
            // The picker is only enabled and shown once the option button is tapped.
            picker.IsEnabled = true;
            picker.IsVisible = true;
            picker.Focus();
        }
        
        private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker) sender;
            int selectedIndex = picker.SelectedIndex;
            // An index of -1, meaning nothing is selected, falls through to default and opens no
            // page.
            switch (selectedIndex)
            {
                case 0:
                    // Index 0 pushes a fresh Home on top of this one rather than returning to it.
                    Navigation.PushModalAsync(new Home(User, CurrentNetworkStatus));
                    break;
                case 1:
                    Navigation.PushModalAsync(new ChangePassword(User, CurrentNetworkStatus));
                    break;
                case 2:
                    Navigation.PushModalAsync(new LoginView(CurrentNetworkStatus));
                    break;
                default:
                    break;
            }
        }
    }
}
