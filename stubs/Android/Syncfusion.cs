// スタンドイン: Syncfusion（有償のため手に入らない）のライセンス登録と SfChart。
// ライセンス登録はどのキーも拒否する（有効なキーはない）。拒否しても本物と同じくグラフは作られる。
// 描画はしない。グラフは渡された軸と系列を持つだけで、端末のスタンドインがそれを表示する。
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        // どのキーも拒否し、logcat のように標準エラーへ 1 行書く
        public static void RegisterLicense(string licenseKey)
        {
            Android.Util.Log.Error("Syncfusion", "The license key is not valid.");
        }
    }
}

namespace Com.Syncfusion.Charts
{
    public enum AxisElementPosition
    {
        Inside,
        Outside
    }

    public class ChartAxisTitle
    {
        public string Text { get; set; } = "";
    }

    public class ChartAxisLabelStyle
    {
        public string LabelFormat { get; set; }
    }

    public abstract class ChartAxis
    {
        // 設定されていなければ NaN（自動）
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public ChartAxisTitle Title { get; } = new ChartAxisTitle();
        public AxisElementPosition TickPosition { get; set; }
        public ChartAxisLabelStyle LabelStyle { get; } = new ChartAxisLabelStyle();
    }

    public class NumericalAxis : ChartAxis
    {
    }

    public class LogarithmicAxis : ChartAxis
    {
    }

    public class LineSeries
    {
        public object ItemsSource { get; set; }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        public Color Color { get; set; }
        public float StrokeWidth { get; set; } = 2;
    }

    public class SfChart : View
    {
        public double ChartPaddingRight { get; set; }
        public double ChartPaddingTop { get; set; }
        public ChartAxis PrimaryAxis { get; set; }
        public ChartAxis SecondaryAxis { get; set; }
        public List<LineSeries> Series { get; } = new List<LineSeries>();
    }
}
