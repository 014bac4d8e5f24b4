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
            PlotModel DrawModel = new PlotModel { Title = "Draw Arm", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };
            PlotModel BowModel = new PlotModel { Title = "Bow Arm", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };
            PlotModel HearRateModel = new PlotModel { Title = "Heart Rate", TitleFontSize = 16, TextColor = OxyColor.FromRgb(122, 122, 122) };

            var drawline = new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Red, MarkerStroke = OxyColors.Red, TextColor = OxyColor.FromRgb(100, 100, 100) };
            drawline.Points.Add(new DataPoint(0, 120));
            drawline.Points.Add(new DataPoint(2, 125));
            drawline.Points.Add(new DataPoint(6, 145));
            drawline.Points.Add(new DataPoint(15, 130));
            drawline.Points.Add(new DataPoint(20, 140));

            var bowline= new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Blue, MarkerStroke = OxyColors.Blue, TextColor = OxyColor.FromRgb(100, 100, 100) };
            bowline.Points.Add(new DataPoint(0, 100));
            bowline.Points.Add(new DataPoint(2, 125));
            bowline.Points.Add(new DataPoint(6, 145));
            bowline.Points.Add(new DataPoint(15, 130));
            bowline.Points.Add(new DataPoint(20, 140));

            var hrline = new LineSeries { MarkerType = MarkerType.None, StrokeThickness = .25, MarkerFill = OxyColors.Yellow, MarkerStroke = OxyColors.Yellow, TextColor = OxyColor.FromRgb(100, 100, 100) };
            hrline.Points.Add(new DataPoint(0, 60));
            hrline.Points.Add(new DataPoint(2, 65));
            hrline.Points.Add(new DataPoint(4, 85));
            hrline.Points.Add(new DataPoint(6, 70));
            hrline.Points.Add(new DataPoint(8, 75));
            
            double DownBoundTop = 0; //XAxis
            double DownBoundBot = 137.5; //Y

            double UpBoundTop = 0; //Xaxis
            double UpBoundBot = 127.5; //y

            double VertOneTop = 0; //Xaxis
            double VertOneBot = 130;

            double VertTwoTop = 0;
            double VertTwoBot = 115;

            var D = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = DownBoundTop, Y = DownBoundBot };
            var U = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = UpBoundTop, Y = UpBoundBot };
            var Default1 = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = VertOneTop, Y = VertOneBot };
            var Default2 = new LineAnnotation { StrokeThickness = 1, Color = OxyColors.Green, Type = LineAnnotationType.Horizontal, X = VertTwoTop, Y = VertTwoBot };

            DrawModel.Annotations.Add(D);
            DrawModel.Annotations.Add(U);
            BowModel.Annotations.Add(Default1);
            BowModel.Annotations.Add(Default2);

            DrawModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Left, IsAxisVisible = false });
            DrawModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });

            BowModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Left, IsAxisVisible = false });
            BowModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });

            HearRateModel.Axes.Add(new LinearAxis() { Position = AxisPosition.Bottom, IsAxisVisible = false });


            DrawModel.Series.Add(drawline);
            BowModel.Series.Add(bowline);
            HearRateModel.Series.Add(hrline);

            plotmodel1.Model = DrawModel;
            plotmodel2.Model = BowModel;
            plotmodel3.Model = HearRateModel;
        }
    }
}
