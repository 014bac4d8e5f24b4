/*
 * Code-behind for a content page whose XAML is compiled at build time, with no logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BOOSTER.Models;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScoreGroups : ContentPage
    {
        public ScoreGroups()
        {
            // Loads the page's XAML-declared controls.
            InitializeComponent();
        }
    }
}
