/*
 * Builds three line charts from fixed sample points and hands them to plot views declared in XAML.
 * The constructor runs InitializeComponent, then Init, which sets the page title and calls
 * MakePlot. MakePlot creates a PlotModel, a LineSeries and hidden axes for each chart. It adds
 * pairs of green horizontal reference lines to the draw-arm and bow-arm charts, then assigns each
 * finished model to its view.
 */
using System;
using OxyPlot;
using OxyPlot.Series;
using StreamImageSource = Xamarin.Forms.StreamImageSource;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BOOSTER
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormDrawVert : ContentPage
    {
        public FormDrawVert()
        {
            // This must run before Init, because MakePlot assigns to drawPlot, bowPlot and
            // heartRatePlot, which the XAML loader creates here; in the reverse order those fields
            // would still be null.
            InitializeComponent();
            Init();
        }
        public void Init()
        {
            Title = "OxyPlot";
            MakePlot();
        }

        public void MakePlot()
        {
            // The three models share title size and grey text colour but are otherwise
            // independent, one per plot view.
            PlotModel DrawModel = new PlotModel { Title = "Draw Arm", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };
            PlotModel BowModel = new PlotModel { Title = "Bow Arm", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };
            PlotModel HeartRateModel = new PlotModel { Title = "Heart Rate", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };

            // Sample draw-arm trace spanning x 0 to 20 and y 120 to 145; MarkerType None means no
            // markers are drawn, leaving only the 0.25-thick line.
            var drawline = new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Red, MarkerStroke = OxyColors.Red, TextColor = OxyColor.FromRgb(100, 100, 100) };
            drawline.Points.Add(new DataPoint(0, 120));
            drawline.Points.Add(new DataPoint(2, 125));
            drawline.Points.Add(new DataPoint(6, 145));
            drawline.Points.Add(new DataPoint(15, 130));
            drawline.Points.Add(new DataPoint(20, 140));

            // Uses the same x positions and the same y values as drawline except the first point,
            // which starts at 100 instead of 120.
            var bowline= new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Blue, MarkerStroke = OxyColors.Blue, TextColor = OxyColor.FromRgb(100, 100, 100) };
            bowline.Points.Add(new DataPoint(0, 100));
            bowline.Points.Add(new DataPoint(2, 125));
            bowline.Points.Add(new DataPoint(6, 145));
            bowline.Points.Add(new DataPoint(15, 130));
            bowline.Points.Add(new DataPoint(20, 140));

            // The heart-rate trace covers only x 0 to 8, a shorter span than the two arm traces.
            var hrline = new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Yellow, MarkerStroke = OxyColors.Yellow, TextColor = OxyColor.FromRgb(100, 100, 100) };
            hrline.Points.Add(new DataPoint(0, 60));
            hrline.Points.Add(new DataPoint(2, 65));
            hrline.Points.Add(new DataPoint(4, 85));
            hrline.Points.Add(new DataPoint(6, 70));
            hrline.Points.Add(new DataPoint(8, 75));
            
            // Each pair sets the position of one horizontal reference line; for the draw arm,
            // 127.5 and 137.5 fall inside the trace's 120 to 145 range.
            double DownBoundX = 0;
            double DownBoundY = 137.5;

            double UpBoundX = 0;
            double UpBoundY = 127.5;

            double VertOneX = 0;
            double VertOneY = 130;

            double VertTwoX = 0;
            double VertTwoY = 115;

            // All four annotations are horizontal, so their Y value places them.
            var DownBound = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = DownBoundX, Y = DownBoundY };
            var UpBound = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = UpBoundX, Y = UpBoundY };
            var VertOne = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = VertOneX, Y = VertOneY };
            var VertTwo = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = VertTwoX, Y = VertTwoY };

            DrawModel.Annotations.Add(DownBound);
            DrawModel.Annotations.Add(UpBound);
            // The bow-arm chart gets the lines at 130 and 115, both inside its trace's 100 to 145
            // range.
            BowModel.Annotations.Add(VertOne);
            BowModel.Annotations.Add(VertTwo);

            // The axes are hidden but still scale the data, so only the traces and reference lines
            // appear.
            DrawModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Left, IsAxisVisible = false });
            DrawModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });

            BowModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Left, IsAxisVisible = false });
            BowModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });

            // Only a hidden bottom axis is added for heart rate; this method does not configure a
            // vertical axis.
            HeartRateModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });


            DrawModel.Series.Add(drawline);
            BowModel.Series.Add(bowline);
            HeartRateModel.Series.Add(hrline);

            drawPlot.Model = DrawModel;
            bowPlot.Model = BowModel;
            heartRatePlot.Model = HeartRateModel;
        }
    }
}
