/*
 * Supplies the fixed menu entries Home, Change Password and Logout, in that order, as an
 * observable collection that a bound picker can show.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms.Xaml;

namespace BOOSTER.Data
{
    class PickerOptions
    {
        private ObservableCollection<string> _options;

        public ObservableCollection<string> Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public PickerOptions()
        {
            Options = new ObservableCollection<string>();

            Options.Add("Home");

            Options.Add("Change Password");

            Options.Add("Logout");
        }
    }

}
