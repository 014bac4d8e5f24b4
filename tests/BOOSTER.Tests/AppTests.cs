/*
 * Checks the app's start, Home's menu, the Form page's plots and the heart-rate page, each on a
 * freshly started app. Start must show LoginView and leave BOOSTER.db3 in Documents with Users and
 * SQLScores tables.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using BOOSTER.Interfaces;
using BOOSTER.Views;
using OxyPlot.Xamarin.Forms;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace BOOSTER.Tests
{
    public class AppTests : AppTest
    {
        [Fact]
        public void StartShowsLoginAndCreatesTheDatabase()
        {
            Start(NetworkAccess.None);

            Assert.IsType<LoginView>(Screen);
            var db = new SQLiteConnection(Path.Combine(Documents, "BOOSTER.db3"));
            Assert.NotEmpty(db.GetTableInfo("Users"));
            Assert.NotEmpty(db.GetTableInfo("SQLScores"));
        }

        [Fact]
        public void HomeMenuOpensEachPage()
        {
            NewUserHome("menu");

            // Back pops a modal, so each Home button must push its page modally for the screen to
            // return to Home.
            foreach (var (button, page) in new[] { ("Scores", typeof(Score_Main)), ("Form", typeof(FormDrawVert)),
                ("Heart Rate", typeof(HeartRate)), ("Breathing", typeof(Breathing)), ("Strength", typeof(Strength)) })
            {
                Click(button);
                Assert.IsType(page, Screen);
                Back();
                Assert.IsType<Home>(Screen);
            }
        }

        [Fact]
        public void FormShowsThePlots()
        {
            NewUserHome("form");
            Click("Form");

            Assert.Equal("Draw Arm", View<PlotView>("drawPlot").Model.Title);
            Assert.Equal("Bow Arm", View<PlotView>("bowPlot").Model.Title);
            Assert.Equal("Heart Rate", View<PlotView>("heartRatePlot").Model.Title);
        }

        class Monitor : IBluetoothReader
        {
            public Task<int> ReadDeviceAsync() => Task.FromResult(72);
        }

        [Fact]
        public void HeartRateShowsTheMonitorsReading()
        {
            // A reader that always answers 72 is registered for IBluetoothReader, so the page's
            // label must read "72 bpm".
            DependencyService.Register<IBluetoothReader, Monitor>();
            NewUserHome("pulse");
            Click("Heart Rate");
            Click("Read Heart Rate");

            Assert.Equal("72 bpm", View<Label>("HeartRateLabel").Text);
        }
    }
}
