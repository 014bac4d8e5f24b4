/*
 * Code-behind for a build-time compiled XAML page with no extra behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BOOSTER.Models;

namespace BOOSTER
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ScoreTarget : ContentPage
	{
        public ScoreTarget()
		{
			// Creates the controls declared in XAML.
			InitializeComponent ();
        }
	}
}
