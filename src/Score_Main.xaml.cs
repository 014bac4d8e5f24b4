/*
 * Main scores menu page that keeps the username and network status it was built with and hands
 * them to the score pages that take them. Export reads sessions from Firebase when online and from
 * SQLite otherwise, then writes them as one CSV line per session. A picker that stays hidden until
 * Options is pressed opens the home, password-change or login page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using BOOSTER.Views;

using Xamarin.Essentials;
using BOOSTER.Data;
using BOOSTER.Models;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Score_Main : ContentPage
    {
        /// <summary>
        /// Set once by the constructor; it is shown upper-cased and passed to every page and query
        /// that takes a user.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Captured at construction and never refreshed, so export uses the status the page was
        /// opened with.
        /// </summary>
        public NetworkAccess CurrentNetworkStatus { get; set; }

        public Score_Main(string Username, NetworkAccess currentNetworkStatus)
        {
            // Must run before UserId is used, because the named XAML elements are created here.
            InitializeComponent();
            User = Username;
            UserId.Text = User.ToUpper();
            this.CurrentNetworkStatus = currentNetworkStatus;
        }

        private void ScoreCard_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ScoreCard(User, CurrentNetworkStatus));
        }

        private void ScoreTarget_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ScoreTarget());
        }

        private void ScoreView_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ScoreView(User, CurrentNetworkStatus));
        }

        private void ScoreGroups_OnClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ScoreGroups());
        }
        /// <summary>
        /// Writes the user's sessions, from the store that View Scores reads, to
        /// user_scores.csv beside the local database: a line a session, its date and then its ten
        /// ends, each end's numbers joined with commas, the fields separated by ';'.
        /// </summary>
        private async void ScoreExport_OnClicked(object sender, EventArgs e)
        {
            var lines = new List<string>();
            // Only Internet counts as online; Local, ConstrainedInternet, None and Unknown all
            // read SQLite.
            if (CurrentNetworkStatus == NetworkAccess.Internet)
            {
                foreach (Scores session in await FirebaseHelper.GetAllScores(User))
                {
                    var ends = new[] { session.End1, session.End2, session.End3, session.End4, session.End5, session.End6, session.End7, session.End8, session.End9, session.End10 };
                    // An end holding 10, 9 and 8 becomes "10,9,8", giving a line such as
                    // "date;10,9,8;…".
                    lines.Add(session.DTime + ";" + string.Join(";", ends.Select(end => string.Join(",", end))));
                }
            }
            else
            {
                foreach (SQLScores session in await SQLHelper.GetAllScores(User))
                {
                    // SQLite end fields are written as stored, with no extra joining.
                    lines.Add(string.Join(";", session.DTime, session.end1, session.end2, session.end3, session.end4, session.end5, session.end6, session.end7, session.end8, session.end9, session.end10));
                }
            }

            // With no sessions, no file is created and any earlier export is left untouched.
            if (lines.Count == 0)
            {
                await DisplayAlert("Export", "There are no scores to export", "OK");
                return;
            }
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filePath = PCLStorage.PortablePath.Combine(folderPath, User + "_scores.csv");
            // WriteAllLines replaces any earlier export for the same user.
            File.WriteAllLines(filePath, lines);
            await DisplayAlert("Export", lines.Count + " sessions exported to " + filePath, "OK");
        }

        private void OptionButton_Clicked(object sender, EventArgs e)
        {
            picker.IsEnabled = true;
            picker.IsVisible = true;
            picker.Focus();
        }

        private void OnPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            int selectedIndex = picker.SelectedIndex;

            // A SelectedIndex of -1 or above 2 matches no branch and navigates nowhere.
            if (selectedIndex == 0)
            {
                Navigation.PushModalAsync(new Home(User, CurrentNetworkStatus));
            }
            if (selectedIndex == 1)
            {
                Navigation.PushModalAsync(new ChangePassword(User, CurrentNetworkStatus));
            }
            if (selectedIndex == 2)
            {
                // Unlike the other targets, LoginView gets only the network status.
                Navigation.PushModalAsync(new LoginView(CurrentNetworkStatus));
            }
        }
    }
}
