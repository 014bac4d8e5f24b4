// Stand-in for the phone's screen and touch: after each typed command it prints the page on the
// screen, its title and its views numbered in order, and the commands act on those numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OxyPlot.Series;
using OxyPlot.Xamarin.Forms;
using Xamarin.Forms;

namespace Platform
{
    public class TextScreen
    {
        const string Commands = "Commands: type N TEXT | click N | pick N INDEX | back | quit";

        readonly TextReader input;
        readonly TextWriter output;

        public TextScreen(TextReader input, TextWriter output)
        {
            this.input = input;
            this.output = output;
        }

        /// <summary>
        /// Runs commands until quit or the end of the input.
        /// </summary>
        public void Run()
        {
            // Pages that do not handle the back button pop themselves through the current
            // synchronization context.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            TextPlatform.Out = output;
            output.WriteLine(Commands);
            Print();
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                Do(line.Trim().Split(new[] { ' ' }, 3));
                Print();
            }
        }

        void Do(string[] words)
        {
            var views = Views(TextPlatform.Screen).ToList();
            View view = null;
            if (words.Length > 1 && int.TryParse(words[1], out int n) && n >= 1 && n <= views.Count)
                view = views[n - 1];

            if (words[0] == "back" && words.Length == 1)
            {
                var page = TextPlatform.Screen;
                if (!page.SendBackButtonPressed() && page.Navigation.ModalStack.Count > 0)
                    page.Navigation.PopModalAsync();
            }
            else if (words[0] == "type" && view is Entry entry)
                entry.Text = words.Length > 2 ? words[2] : "";
            else if (words[0] == "click" && words.Length == 2 && view is Button button)
                button.SendClicked();
            else if (words[0] == "click" && words.Length == 2 && view is ImageButton imageButton)
                imageButton.SendClicked();
            else if (words[0] == "pick" && words.Length == 3 && view is Picker picker && int.TryParse(words[2], out int index))
                picker.SelectedIndex = index;
            else
                output.WriteLine(Commands);
        }

        void Print()
        {
            var page = TextPlatform.Screen;
            output.WriteLine();
            output.WriteLine("=== " + page.Title + " ===");
            int n = 0;
            foreach (var view in Views(page))
                output.WriteLine("[" + ++n + "] " + Describe(view) + (view.IsVisible ? "" : " (hidden)"));
        }

        static string Describe(View view)
        {
            switch (view)
            {
                case Label label:
                    return "label: " + label.Text;
                case Entry entry:
                    var text = entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
                    return "entry (" + entry.Placeholder + "): " + text;
                case Button button:
                    return "button: " + button.Text;
                case Image image:
                    return "image: " + (image.Source as FileImageSource)?.File;
                case ImageButton imageButton:
                    return "image button: " + (imageButton.Source as FileImageSource)?.File;
                case Picker picker:
                    return "picker: " + string.Join(" | ", picker.Items) + "; selected " + picker.SelectedIndex;
                case PlotView plot:
                    var series = plot.Model?.Series.OfType<DataPointSeries>()
                        .Select(s => string.Join(" ", s.Points.Select(p => "(" + p.X + ", " + p.Y + ")")));
                    return "plot: " + plot.Model?.Title + (series == null ? "" : "; " + string.Join("; ", series));
                default:
                    return null;
            }
        }

        /// <summary>
        /// The views that the screen shows, in the page's order.
        /// </summary>
        static IEnumerable<View> Views(Element element)
        {
            foreach (var child in element.LogicalChildren)
            {
                if (child is View view && Describe(view) != null)
                    yield return view;
                foreach (var inner in Views(child))
                    yield return inner;
            }
        }
    }
}
