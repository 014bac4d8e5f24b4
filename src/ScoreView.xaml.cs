/*
 * Shows one user's scores for a chosen date as ten ends, each with three arrow values, a subtotal
 * and, from end 2 on, a total. The constructor stores the user, shows the name in upper case,
 * records the network status once and fills the date picker. The button reveals the picker, and
 * picking a date loads that date's record into the labels, then hides the picker again. Both
 * loaders read from FirebaseHelper when the recorded status is NetworkAccess.Internet and from
 * SQLHelper otherwise. The status is never checked again after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BOOSTER.Data;
using BOOSTER.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScoreView : ContentPage
    {
        /// <summary>
        /// Passed as the lookup key to both data helpers. The constructor calls ToUpper on it, so a
        /// null user name throws there.
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Fixed at construction, and it picks the data source in both GetDates and
        /// GetAllScoresFromDate, so a connection change while the page is open has no effect.
        /// </summary>
        public NetworkAccess CurrentNetworkStatus { get; set; }
        public List<string> list;
        /// <summary>
        /// Replaced by a new list on every GetDates call and then set as the picker's ItemsSource,
        /// so the picker always shows the latest load.
        /// </summary>
        public List<string> List { get => list; set => list = value; }

        public ScoreView(string UserName, NetworkAccess currentNetworkStatus)
        {
            // Must run first, because the lines below and GetDates use the XAML-generated controls
            // (UserId, datePicker), which are null before this call.
            InitializeComponent();
            User = UserName;
            UserId.Text = User.ToUpper();
            CurrentNetworkStatus = currentNetworkStatus;
            // GetDates is async void and is not awaited, so the constructor returns before any
            // dates arrive. Exceptions from the load are not seen here.
            GetDates();
        }

        /// <summary>
        /// The picker stays hidden and disabled until this runs. Enabling it and calling Focus
        /// opens its selection list.
        /// </summary>
        private void DateButton_OnClicked(object sender, EventArgs e)
        {
            datePicker.IsEnabled = true;
            datePicker.IsVisible = true;
            datePicker.Focus();
        }

        public void OnDatePickerSelectedIndexChanged(object sender, EventArgs e)
        {
            Picker picker = (Picker) sender;
            // If no item is selected, SelectedItem is null and ToString throws. The chosen text is
            // passed unchanged as the date key.
            string date = picker.SelectedItem.ToString();
            // Not awaited, so the picker hides right away while the scores are still loading.
            GetAllScoresFromDate(User, date);
            picker.IsVisible = false;
            picker.IsEnabled = false;
        }
        /// <summary>
        /// Collects each stored session's DTime string in the order the helper returns them.
        /// Duplicates are kept, and an empty result leaves the picker with no items. These same
        /// strings come back later as the date argument of GetAllScoresFromDate.
        /// </summary>
        public async void GetDates()
        {
            if (CurrentNetworkStatus == NetworkAccess.Internet)
            {
                var sessions = await FirebaseHelper.GetAllScores(User);
                this.List = new List<string>();

                foreach (Scores session in sessions)
                {
                    this.List.Add(session.DTime);
                }

                datePicker.ItemsSource = this.List;
            }
            else
            {
                var sessions = await SQLHelper.GetAllScores(User);
                this.List = new List<string>();

                foreach (SQLScores session in sessions)
                {
                    this.List.Add(session.DTime);
                }

                datePicker.ItemsSource = this.List;
            }
        }
        /// <summary>
        /// Only the first record returned for the user and date is shown. If none matches,
        /// FirstOrDefault yields null and the first indexing throws NullReferenceException, leaving
        /// every label unchanged.
        /// </summary>
        public async void GetAllScoresFromDate(string username,string date)
        {
            if (CurrentNetworkStatus == NetworkAccess.Internet)
            {
                var userselect = await FirebaseHelper.GetAllScoresFromDate(username, date);

                //End 1
                List<int> End1 = userselect.Select(a => a.End1).FirstOrDefault();
                // Online, each end is a List<int>, read by position: indexes 0 to 2 are the three
                // arrows and 3 is the subtotal. End 1 has no total, so a fifth item is not read
                // here.
                end1arrow1.Text = End1[0].ToString();
                end1arrow2.Text = End1[1].ToString();
                end1arrow3.Text = End1[2].ToString();
                end1subtotal.Text = End1[3].ToString();
                //End 2
                List<int> End2 = userselect.Select(a => a.End2).FirstOrDefault();
                end2arrow1.Text = End2[0].ToString();
                end2arrow2.Text = End2[1].ToString();
                end2arrow3.Text = End2[2].ToString();
                end2subtotal.Text = End2[3].ToString();
                // From End 2 on, index 4 holds the total, so each list needs at least five items
                // or ArgumentOutOfRangeException is thrown partway through. That leaves earlier
                // ends updated and later ones stale.
                end2total.Text = End2[4].ToString();
                //End 3
                List<int> End3 = userselect.Select(a => a.End3).FirstOrDefault();
                end3arrow1.Text = End3[0].ToString();
                end3arrow2.Text = End3[1].ToString();
                end3arrow3.Text = End3[2].ToString();
                end3subtotal.Text = End3[3].ToString();
                end3total.Text = End3[4].ToString();
                //End 4
                List<int> End4 = userselect.Select(a => a.End4).FirstOrDefault();
                end4arrow1.Text = End4[0].ToString();
                end4arrow2.Text = End4[1].ToString();
                end4arrow3.Text = End4[2].ToString();
                end4subtotal.Text = End4[3].ToString();
                end4total.Text = End4[4].ToString();
                //End 5
                List<int> End5 = userselect.Select(a => a.End5).FirstOrDefault();
                end5arrow1.Text = End5[0].ToString();
                end5arrow2.Text = End5[1].ToString();
                end5arrow3.Text = End5[2].ToString();
                end5subtotal.Text = End5[3].ToString();
                end5total.Text = End5[4].ToString();
                //End 6
                List<int> End6 = userselect.Select(a => a.End6).FirstOrDefault();
                end6arrow1.Text = End6[0].ToString();
                end6arrow2.Text = End6[1].ToString();
                end6arrow3.Text = End6[2].ToString();
                end6subtotal.Text = End6[3].ToString();
                end6total.Text = End6[4].ToString();
                //End 7
                List<int> End7 = userselect.Select(a => a.End7).FirstOrDefault();
                end7arrow1.Text = End7[0].ToString();
                end7arrow2.Text = End7[1].ToString();
                end7arrow3.Text = End7[2].ToString();
                end7subtotal.Text = End7[3].ToString();
                end7total.Text = End7[4].ToString();
                //End 8
                List<int> End8 = userselect.Select(a => a.End8).FirstOrDefault();
                end8arrow1.Text = End8[0].ToString();
                end8arrow2.Text = End8[1].ToString();
                end8arrow3.Text = End8[2].ToString();
                end8subtotal.Text = End8[3].ToString();
                end8total.Text = End8[4].ToString();
                //End 9
                List<int> End9 = userselect.Select(a => a.End9).FirstOrDefault();
                end9arrow1.Text = End9[0].ToString();
                end9arrow2.Text = End9[1].ToString();
                end9arrow3.Text = End9[2].ToString();
                end9subtotal.Text = End9[3].ToString();
                end9total.Text = End9[4].ToString();
                //End 10
                List<int> End10 = userselect.Select(a => a.End10).FirstOrDefault();
                // End 10 is the last end read, and it follows the same five-position layout as
                // ends 2 to 9.
                end10arrow1.Text = End10[0].ToString();
                end10arrow2.Text = End10[1].ToString();
                end10arrow3.Text = End10[2].ToString();
                end10subtotal.Text = End10[3].ToString();
                end10total.Text = End10[4].ToString();
            }
            else
            {
                // Offline, each end is stored as one comma-separated string, and the same five
                // positions are used after splitting.
                var userselect = await SQLHelper.GetAllScoresFromDate(username, date);

                //End 1
                List<string> End1 = userselect.Select(a => a.end1).FirstOrDefault().Split(',').ToList();
                // For example, "9,8,7,24,51" splits into five parts shown as arrows 9, 8 and 7,
                // subtotal 24 and total 51. Parts are shown exactly as stored, with no trimming or
                // number parsing. A null end string throws on Split.
                end1arrow1.Text = End1[0];
                end1arrow2.Text = End1[1];
                end1arrow3.Text = End1[2];
                end1subtotal.Text = End1[3];
                //End 2
                List<string> End2 = userselect.Select(a => a.end2).FirstOrDefault().Split(',').ToList();
                end2arrow1.Text = End2[0];
                end2arrow2.Text = End2[1];
                end2arrow3.Text = End2[2];
                end2subtotal.Text = End2[3];
                // A string with fewer than four commas yields fewer than five parts, and indexing
                // position 4 then throws ArgumentOutOfRangeException.
                end2total.Text = End2[4];
                //End 3
                List<string> End3 = userselect.Select(a => a.end3).FirstOrDefault().Split(',').ToList();
                end3arrow1.Text = End3[0];
                end3arrow2.Text = End3[1];
                end3arrow3.Text = End3[2];
                end3subtotal.Text = End3[3];
                end3total.Text = End3[4];
                //End 4
                List<string> End4 = userselect.Select(a => a.end4).FirstOrDefault().Split(',').ToList();
                end4arrow1.Text = End4[0];
                end4arrow2.Text = End4[1];
                end4arrow3.Text = End4[2];
                end4subtotal.Text = End4[3];
                end4total.Text = End4[4];
                //End 5
                List<string> End5 = userselect.Select(a => a.end5).FirstOrDefault().Split(',').ToList();
                end5arrow1.Text = End5[0];
                end5arrow2.Text = End5[1];
                end5arrow3.Text = End5[2];
                end5subtotal.Text = End5[3];
                end5total.Text = End5[4];
                //End 6
                List<string> End6 = userselect.Select(a => a.end6).FirstOrDefault().Split(',').ToList();
                end6arrow1.Text = End6[0];
                end6arrow2.Text = End6[1];
                end6arrow3.Text = End6[2];
                end6subtotal.Text = End6[3];
                end6total.Text = End6[4];
                //End 7
                List<string> End7 = userselect.Select(a => a.end7).FirstOrDefault().Split(',').ToList();
                end7arrow1.Text = End7[0];
                end7arrow2.Text = End7[1];
                end7arrow3.Text = End7[2];
                end7subtotal.Text = End7[3];
                end7total.Text = End7[4];
                //End 8
                List<string> End8 = userselect.Select(a => a.end8).FirstOrDefault().Split(',').ToList();
                end8arrow1.Text = End8[0];
                end8arrow2.Text = End8[1];
                end8arrow3.Text = End8[2];
                end8subtotal.Text = End8[3];
                end8total.Text = End8[4];
                //End 9
                List<string> End9 = userselect.Select(a => a.end9).FirstOrDefault().Split(',').ToList();
                end9arrow1.Text = End9[0];
                end9arrow2.Text = End9[1];
                end9arrow3.Text = End9[2];
                end9subtotal.Text = End9[3];
                end9total.Text = End9[4];
                //End 10
                List<string> End10 = userselect.Select(a => a.end10).FirstOrDefault().Split(',').ToList();
                // The final end uses the same split layout. No field past position 4 is read, so
                // extra comma-separated parts are ignored.
                end10arrow1.Text = End10[0];
                end10arrow2.Text = End10[1];
                end10arrow3.Text = End10[2];
                end10subtotal.Text = End10[3];
                end10total.Text = End10[4];
            }
        }
    }
}
