/*
 * Shows a detail screen for one prefecture: it reads the prefecture name, date, axis maxima and
 * three parallel per-day arrays from the launching Intent, fills summary text views, then draws
 * two Syncfusion charts. OnCreate must store every field before CreateSfChart1 and CreateSfChart2
 * run, since both read the arrays and maxima directly. The upper chart plots weekly new infections
 * against cumulative infections on log-log axes, with four grey guide lines of constant weekly
 * growth; the lower chart plots cumulative infections against days since the first case on a log
 * scale.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Com.Syncfusion.Charts;
using System;
using System.Collections.ObjectModel;
using Android.Views;


namespace COVID_19_Analysis_Android
{
    /// <summary>
    /// Portrait is forced, and listing Orientation and ScreenSize in ConfigurationChanges keeps
    /// Android from recreating the activity on those changes, so OnCreate does not rerun.
    /// </summary>
    [Activity(Label = "SubActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]

    public class SubActivity : Activity
    {
        private string FileType;
        private string PrefectureName;
        private string Date;
        private int NumberOfDaysElapsedFromFirstMax;
        private int NumberOfInfectedPeopleMax;
        private double IncreaseSpeedOfInfectedMax;
        /// <summary>
        /// The three arrays are parallel: the same index refers to the same day in each, and both
        /// chart builders rely on that.
        /// </summary>
        private int[] NumberOfInfectedPeople;
        private int[] NumberOfDaysElapsedFromFirst;
        private double[] IncreaseSpeedOfInfected;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_subactivity_portrait);

            // 呼び出し元からデータを受け取る
            FileType = Intent.GetStringExtra("FileType");
            PrefectureName = Intent.GetStringExtra("PrefectureName");
            Date = Intent.GetStringExtra("Date");
            // Missing numeric extras fall back to 0; missing string or array extras come back
            // null.
            NumberOfDaysElapsedFromFirstMax = Intent.GetIntExtra("NumberOfDaysElapsedFromFirstMax", 0);
            NumberOfInfectedPeopleMax = Intent.GetIntExtra("NumberOfInfectedPeopleMax", 0);
            IncreaseSpeedOfInfectedMax = Intent.GetDoubleExtra("IncreaseSpeedOfInfectedMax", 0.0);
            NumberOfInfectedPeople = Intent.GetIntArrayExtra("NumberOfInfectedPeople");
            NumberOfDaysElapsedFromFirst = Intent.GetIntArrayExtra("NumberOfDaysElapsedFromFirst");
            IncreaseSpeedOfInfected = Intent.GetDoubleArrayExtra("IncreaseSpeedOfInfected");
            
            //OnCreate内のデータ処理
            // 3つの表
            FindViewById<TextView>(Resource.Id.co_value1).Text = "最終更新日";
            FindViewById<TextView>(Resource.Id.co_value2).Text = "感染者数累計";
            FindViewById<TextView>(Resource.Id.pref_name2).Text = PrefectureName;
            FindViewById<TextView>(Resource.Id.date2).Text = Date;
            // The last element of the cumulative array is shown as the total, so the array must
            // hold at least one entry.
            FindViewById<TextView>(Resource.Id.inf_total2).Text = NumberOfInfectedPeople[NumberOfInfectedPeople.Length - 1].ToString() + " [人]";

            // その他
            FindViewById<TextView>(Resource.Id.txtNote).Text = "※上図の補助線は上から順に、8.0／2.0／1.3／1.1 [倍/week] の増加速度を示す。";

            //SubActvityの上段のチャート描写
            CreateSfChart1();

            //SubActivityの下段のチャート描写
            CreateSfChart2();
        }

        /// <summary>
        /// Builds the upper log-log chart; the loop runs over NumberOfInfectedPeople but also
        /// indexes IncreaseSpeedOfInfected, so that array must be at least as long.
        /// </summary>
        private void CreateSfChart1()
        {
            SfChart chart = FindViewById<SfChart>(Resource.Id.sfChart1);
            chart.ChartPaddingRight = 50;
            chart.ChartPaddingTop = 50;

            // チャートのX軸の描写
            LogarithmicAxis primaryAxis = new LogarithmicAxis();
            primaryAxis.Minimum = 1;
            // Rounds the largest cumulative count up to the next power of ten and adds one: for
            // 4321, Log10 is about 3.64, Floor gives 3, 10^(3+1) is 10000, so the axis ends at
            // 10001.
            primaryAxis.Maximum = Math.Pow(10, Math.Floor(Math.Log10(NumberOfInfectedPeopleMax)) + 1) + 1;
            primaryAxis.Title.Text = "感染者数累計(回復者, 死者含) [人]";
            primaryAxis.TickPosition = AxisElementPosition.Outside;
            primaryAxis.LabelStyle.LabelFormat = "0.###E+00";
            chart.PrimaryAxis = primaryAxis;

            // チャートのY軸の描写
            LogarithmicAxis secondaryAxis = new LogarithmicAxis();
            secondaryAxis.Minimum = 1;
            // The same rounding applies to the weekly speed maximum, e.g. 250 gives Log10 about
            // 2.40, Floor 2, so the upper bound is 1001.
            secondaryAxis.Maximum = Math.Pow(10, Math.Floor(Math.Log10(IncreaseSpeedOfInfectedMax)) + 1) + 1;
            secondaryAxis.Title.Text = "直近1週間あたりの新規感染者数 [人/week]";
            secondaryAxis.TickPosition = AxisElementPosition.Outside;
            secondaryAxis.LabelStyle.LabelFormat = "0.###E+00";
            chart.SecondaryAxis = secondaryAxis;

            ObservableCollection<ChartData1> chartdata1 = new ObservableCollection<ChartData1>();
            // Days with a zero or negative count or speed are skipped because a logarithmic axis
            // cannot place values at or below zero.
            for (int counter = 0; counter < NumberOfInfectedPeople.Length; counter++)
                if (NumberOfInfectedPeople[counter] > 0 && IncreaseSpeedOfInfected[counter] > 0)
                    chartdata1.Add(new ChartData1(NumberOfInfectedPeople[counter], IncreaseSpeedOfInfected[counter]));

            // Guide lines are anchored at the axis bounds so each one spans the full visible x
            // range.
            double newInfMin = primaryAxis.Minimum, newInfMax = primaryAxis.Maximum;

            //感染者数増加係数_8.0
            double alpha = 8.0;
            ObservableCollection<ChartData1> chartdata2 = new ObservableCollection<ChartData1>();
            // A total that multiplies by alpha each week had total/alpha a week earlier, so weekly
            // new cases equal total*(1 - 1/alpha); with alpha 8 the line is y = 0.875x, reaching
            // about 8750.9 at x = 10001. The (int) cast drops any fraction from the x bound.
            chartdata2.Add(new ChartData1((int)newInfMin, newInfMin * (1 - 1.0 / alpha)));
            chartdata2.Add(new ChartData1((int)newInfMax, newInfMax * (1 - 1.0 / alpha)));

            //感染者数増加係数_2.0
            alpha = 2.0;
            ObservableCollection<ChartData1> chartdata3 = new ObservableCollection<ChartData1>();
            // With alpha 2 the line is y = x/2, e.g. 5000.5 at x = 10001.
            chartdata3.Add(new ChartData1((int)newInfMin, newInfMin * (1 - 1.0 / alpha)));
            chartdata3.Add(new ChartData1((int)newInfMax, newInfMax * (1 - 1.0 / alpha)));

            //感染者数増加係数_1.3
            alpha = 1.3;
            ObservableCollection<ChartData1> chartdata4 = new ObservableCollection<ChartData1>();
            // With alpha 1.3 the slope is about 0.231, and with alpha 1.1 below it is about 0.091,
            // so slower growth gives lower lines.
            chartdata4.Add(new ChartData1((int)newInfMin, newInfMin * (1 - 1.0 / alpha)));
            chartdata4.Add(new ChartData1((int)newInfMax, newInfMax * (1 - 1.0 / alpha)));

            //感染者数増加係数_1.1
            alpha = 1.1;
            ObservableCollection<ChartData1> chartdata5 = new ObservableCollection<ChartData1>();
            chartdata5.Add(new ChartData1((int)newInfMin, newInfMin * (1 - 1.0 / alpha)));
            chartdata5.Add(new ChartData1((int)newInfMax, newInfMax * (1 - 1.0 / alpha)));

            LineSeries line1 = new LineSeries();
            line1.ItemsSource = chartdata2;
            // Binding paths name properties read from each item, so they must match the property
            // names on ChartData1.
            line1.XBindingPath = "NumberOfInfectedPeople";
            line1.YBindingPath = "IncreaseSpeedOfInfected";
            line1.Color = Color.Rgb(132, 145, 158);
            line1.StrokeWidth = 0.5f;
            chart.Series.Add(line1);

            LineSeries line2 = new LineSeries();
            line2.ItemsSource = chartdata3;
            line2.XBindingPath = "NumberOfInfectedPeople";
            line2.YBindingPath = "IncreaseSpeedOfInfected";
            line2.Color = Color.Rgb(132, 145, 158);
            line2.StrokeWidth = 0.5f;
            chart.Series.Add(line2);

            LineSeries line3 = new LineSeries();
            line3.ItemsSource = chartdata4;
            line3.XBindingPath = "NumberOfInfectedPeople";
            line3.YBindingPath = "IncreaseSpeedOfInfected";
            line3.Color = Color.Rgb(132, 145, 158);
            line3.StrokeWidth = 0.5f;
            chart.Series.Add(line3);

            LineSeries line4 = new LineSeries();
            line4.ItemsSource = chartdata5;
            line4.XBindingPath = "NumberOfInfectedPeople";
            line4.YBindingPath = "IncreaseSpeedOfInfected";
            line4.Color = Color.Rgb(132, 145, 158);
            line4.StrokeWidth = 0.5f;
            chart.Series.Add(line4);

            LineSeries line5 = new LineSeries();
            // The measured series is added last, in orange at default stroke width, which sets it
            // apart from the thin grey guide lines.
            line5.ItemsSource = chartdata1;
            line5.XBindingPath = "NumberOfInfectedPeople";
            line5.YBindingPath = "IncreaseSpeedOfInfected";
            line5.Color = Color.Rgb(255, 75, 0);
            chart.Series.Add(line5);
        }

        /// <summary>
        /// Builds the lower chart; the loop runs over NumberOfDaysElapsedFromFirst but also indexes
        /// NumberOfInfectedPeople, so that array must be at least as long.
        /// </summary>
        private void CreateSfChart2()
        {
            SfChart chart = FindViewById<SfChart>(Resource.Id.sfChart2);
            chart.ChartPaddingRight = 50;
            chart.ChartPaddingTop = 50;

            // チャートのX軸の描写
            NumericalAxis primaryAxis = new NumericalAxis();
            // Only the minimum is fixed; the numeric axis works out its own upper bound from the
            // data.
            primaryAxis.Minimum = 0;
            primaryAxis.Title.Text = "各地域における初感染者確認からの経過時間 [day]";
            primaryAxis.TickPosition = AxisElementPosition.Outside;
            chart.PrimaryAxis = primaryAxis;

            // チャートのY軸の描写
            LogarithmicAxis secondaryAxis = new LogarithmicAxis();
            secondaryAxis.Minimum = 1;
            // Same power-of-ten rounding as the upper chart's x axis, so both charts share the
            // cumulative-count range.
            secondaryAxis.Maximum = Math.Pow(10, Math.Floor(Math.Log10(NumberOfInfectedPeopleMax)) + 1) + 1;
            secondaryAxis.Title.Text = "感染者数累計(回復者, 死者含) [人]";
            secondaryAxis.TickPosition = AxisElementPosition.Outside;
            secondaryAxis.LabelStyle.LabelFormat = "0.###E+00";
            chart.SecondaryAxis = secondaryAxis;

            ObservableCollection<ChartData2> chartdata = new ObservableCollection<ChartData2>();
            // Days with no recorded infections are dropped, since the log y axis cannot show zero;
            // the day value itself is not filtered.
            for (int counter = 0; counter < NumberOfDaysElapsedFromFirst.Length; counter++)
                if (NumberOfInfectedPeople[counter] > 0)
                    chartdata.Add(new ChartData2(NumberOfDaysElapsedFromFirst[counter], NumberOfInfectedPeople[counter]));

            LineSeries line = new LineSeries();
            line.ItemsSource = chartdata;
            line.XBindingPath = "NumberOfDaysElapsedFromFirst";
            line.YBindingPath = "NumberOfInfectedPeople";
            line.Color = Color.Rgb(255, 75, 0);
            chart.Series.Add(line);
        }


    }
}
