/*
 * Checks and saves a score card of ten ends with three arrows each for the user the page was
 * opened with. Save reads each arrow from an entry named like "end4arrow2" and fills each end's
 * subtotal and total labels as it goes. It then writes the ends to the online store only when the
 * network status given to the constructor is Internet. It writes them to the local database on
 * every successful save, with each end joined as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOOSTER.Data;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScoreCard : ContentPage
    {
        public string User { get; set; }
        public NetworkAccess CurrentNetworkStatus { get; set; }

        public ScoreCard(string UserName, NetworkAccess currentNetworkStatus)
        {
            InitializeComponent();
            User = UserName;
            UserId.Text = User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
        }

        /// <summary>
        /// Each end is kept as ScoreView reads it back: the three arrows and the subtotal, and from
        /// end 2 on the running total as well.
        /// </summary>
        private async void Save_OnClicked(object sender, EventArgs e)
        {
            var ends = new List<List<int>>();
            int total = 0;
            for (int end = 1; end <= 10; end++)
            {
                var arrows = new List<int>();
                for (int arrow = 1; arrow <= 3; arrow++)
                {
                    string text = this.FindByName<Entry>("end" + end + "arrow" + arrow).Text;
                    // The first arrow that is not a whole number from 0 to 10 ends the save before
                    // anything is stored, though the labels of earlier ends have already been
                    // updated.
                    if (!int.TryParse(text, out int score) || score < 0 || score > 10)
                    {
                        await DisplayAlert("Score Card", "End " + end + " arrow " + arrow + " must be a score from 0 to 10", "OK");
                        return;
                    }
                    arrows.Add(score);
                }
                int subtotal = arrows.Sum();
                total += subtotal;
                arrows.Add(subtotal);
                this.FindByName<Label>("end" + end + "subtotal").Text = subtotal.ToString();
                // End 1's total would equal its subtotal, so it gets no total. For example, arrows
                // 1, 1 and 2 in end 2, after end 1's subtotal of 1, give subtotal 4 and total 5,
                // stored as "1,1,2,4,5".
                if (end > 1)
                {
                    arrows.Add(total);
                    this.FindByName<Label>("end" + end + "total").Text = total.ToString();
                }
                ends.Add(arrows);
            }

            if (CurrentNetworkStatus == NetworkAccess.Internet)
            {
                await FirebaseHelper.AddScore(User, ends[0], ends[1], ends[2], ends[3], ends[4], ends[5], ends[6], ends[7], ends[8], ends[9]);
            }
            //INSERT SCORES INTO SQLLITE ALWAYS
            var joined = ends.Select(end => string.Join(",", end)).ToList();
            // The ten joined ends are passed in order, so joined[0] is end 1.
            await SQLHelper.AddScore(User, joined[0], joined[1], joined[2], joined[3], joined[4], joined[5], joined[6], joined[7], joined[8], joined[9]);

            await DisplayAlert("Success", "Scores Saved Successfully", "OK");
        }
    }
}
