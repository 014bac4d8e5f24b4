/*
 * Shows the user name the page was opened with in upper case, which throws if that name is null.
 * Each click of the read button awaits one reading from the IBluetoothReader that
 * DependencyService resolves and shows it, for example as "72 bpm".
 */
using System;
using BOOSTER.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HeartRate : ContentPage
    {
        public string User { get; set; }
        public NetworkAccess CurrentNetworkStatus { get; set; }

        public HeartRate(string UserName, NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();
            User = UserName;
            UserId.Text = User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
        }

        /// <summary>
        /// The monitor is the platform's IBluetoothReader, registered with DependencyService.
        /// </summary>
        private async void ReadButton_OnClicked(object sender, EventArgs e)
        {
            int bpm = await DependencyService.Get<IBluetoothReader>().ReadDeviceAsync();
            HeartRateLabel.Text = bpm + " bpm";
        }
    }
}
