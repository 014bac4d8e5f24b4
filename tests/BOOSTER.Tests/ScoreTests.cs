/*
 * Fills and saves a score card through the Scores pages, then reads it back by date and by CSV
 * export. FillCard gives end N the arrows N-1, N-1 and N. That makes each subtotal 3N-2 and the
 * total after end N equal to N(3N-1)/2, for example 51 after end 6 and 145 after end 10.
 */
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace BOOSTER.Tests
{
    public class ScoreTests : AppTest
    {
        /// <summary>
        /// Fills the Score Card: end N's arrows score N-1, N-1 and N.
        /// </summary>
        static void FillCard()
        {
            for (int end = 1; end <= 10; end++)
                for (int arrow = 1; arrow <= 3; arrow++)
                    Type("end" + end + "arrow" + arrow, (end - (arrow < 3 ? 1 : 0)).ToString());
        }

        static string Text(string name) => View<Label>(name).Text;

        [Fact]
        public void ScoreCardIsSavedAndViewedByDate()
        {
            NewUserHome("archer");
            Click("Scores");
            Click("Score Card");
            FillCard();
            // An arrow that is not a number must stop the save with the Score Card alert. Setting
            // it back to 3 lets the same card save.
            Type("end4arrow2", "x");
            Click("Save");
            Assert.Equal("Score Card", LastAlert.Title);

            Type("end4arrow2", "3");
            Click("Save");
            Assert.Equal("Success", LastAlert.Title);
            Assert.Equal("51", Text("end6total"));
            Back();
            Click("View Scores");
            Click("Select Date");
            var picker = View<Picker>("datePicker");
            Assert.True(picker.IsVisible);
            // The one saved card gives exactly one date to pick.
            Assert.Single(picker.Items);
            picker.SelectedIndex = 0;

            Assert.Equal(new[] { "0", "0", "1", "1" }, new[] { Text("end1arrow1"), Text("end1arrow2"), Text("end1arrow3"), Text("end1subtotal") });
            Assert.Equal(new[] { "9", "9", "10", "28", "145" }, new[] { Text("end10arrow1"), Text("end10arrow2"), Text("end10arrow3"), Text("end10subtotal"), Text("end10total") });
        }

        [Fact]
        public void ExportWritesTheSessions()
        {
            NewUserHome("exporter");
            Click("Scores");
            var file = Path.Combine(Documents, "exporter_scores.csv");
            Click("Export");
            // With no saved scores, Export only alerts and writes no file.
            Assert.Equal("There are no scores to export", LastAlert.Message);
            Assert.False(File.Exists(file));

            Click("Score Card");
            FillCard();
            Click("Save");
            Back();
            Click("Export");

            Assert.Contains(file, LastAlert.Message);
            // One saved session gives one line of 11 fields split by ';'. Fields 1 to 10 hold the
            // ends in the comma form the Score Card stores, so end 1 has four numbers and end 10
            // five.
            var fields = File.ReadAllLines(file).Single().Split(';');
            Assert.Equal(11, fields.Length);
            Assert.Equal("0,0,1,1", fields[1]);
            Assert.Equal("9,9,10,28,145", fields[10]);
        }
    }
}
