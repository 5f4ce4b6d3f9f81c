using System;
using System.Linq;
using Android.Widget;
using Com.Syncfusion.Charts;
using Xunit;

namespace COVID_19_Analysis_Android.Tests
{
    public class MainActivityTests
    {
        /// <summary>
        /// The NHK list shows these summary rows in this order, ahead of the prefectures.
        /// </summary>
        static readonly string[] SummaryRows = { "全国", "北海道地方", "東北地方", "関東地方", "中部地方", "近畿地方", "中国地方", "四国地方", "九州地方", "その他" };

        [Fact]
        public void StartShowsJapanCheckedAndEmptySummaries()
        {
            App app = new App();

            Assert.IsType<MainActivity>(app.Screen);
            Assert.True(app.View<RadioButton>(Resource.Id.JapanRadioButton).Checked);
            Assert.Equal(Resource.Id.JapanRadioButton, app.View<RadioGroup>(Resource.Id.SourceRadioGroup).CheckedRadioButtonId);
            foreach (int id in new[] { Resource.Id.TextView_CenterDate, Resource.Id.TextView_InfectedTotal, Resource.Id.TextView_CenterDate2, Resource.Id.TextView_InfectedTotal2, Resource.Id.ListViewSelect })
                Assert.Equal("***", app.Text(id));
            Assert.Empty(app.Rows());
        }

        [Fact]
        public void SortFollowsSpinnersByValueAndByName()
        {
            App app = new App();
            // Sorting before any download must leave the list empty rather than fail.
            app.Click(Resource.Id.ButtonSort);
            Assert.Empty(app.Rows());

            app.Get(Resource.Id.JapanRadioButton);
            Assert.Equal(new[] { "ALL", "Tokyo", "Osaka", "Hokkaido" }, app.Names());

            app.Select(Resource.Id.sortSpinner, "当日の新規感染者数");
            app.Select(Resource.Id.upDownSpinner, "昇順");
            app.Click(Resource.Id.ButtonSort);
            // ALL sorts like any other row, so as the sum it ends up last in ascending order.
            Assert.Equal(new[] { "Hokkaido", "Osaka", "Tokyo", "ALL" }, app.Names());

            app.Select(Resource.Id.sortSpinner, "名前");
            app.Select(Resource.Id.upDownSpinner, "降順");
            app.Click(Resource.Id.ButtonSort);
            // Descending by name also puts ALL last.
            Assert.Equal(new[] { "Tokyo", "Osaka", "Hokkaido", "ALL" }, app.Names());
        }

        [Fact]
        public void QualifyNumberDropsRowsUnderIt()
        {
            App app = new App();
            app.Get(Resource.Id.JapanRadioButton);
            // With the threshold on but no number typed, no row is dropped.
            app.Click(Resource.Id.QualifyNumberCheckBox2);

            app.Click(Resource.Id.ButtonSort);
            Assert.Equal(4, app.Rows().Length);

            app.Type(Resource.Id.QualifyNumberText, "20");
            app.Click(Resource.Id.ButtonSort);
            // Hokkaido, with a total of 11, falls under 20, and a number that parses clears the
            // message.
            Assert.Equal(new[] { "ALL", "Tokyo", "Osaka" }, app.Names());
            Assert.Equal("", app.Text(Resource.Id.CommentText));

            // This is past the int range, so the parse error is shown and the last list stays.
            app.Type(Resource.Id.QualifyNumberText, "99999999999");
            app.Click(Resource.Id.ButtonSort);
            Assert.Equal(Assert.Throws<OverflowException>(() => int.Parse("99999999999")).Message, app.Text(Resource.Id.CommentText));
            Assert.Equal(new[] { "ALL", "Tokyo", "Osaka" }, app.Names());

            app.Type(Resource.Id.QualifyNumberText, "abc");
            app.Click(Resource.Id.ButtonSort);
            Assert.Equal(Assert.Throws<FormatException>(() => int.Parse("abc")).Message, app.Text(Resource.Id.CommentText));
            Assert.Equal(new[] { "ALL", "Tokyo", "Osaka" }, app.Names());
        }

        [Fact]
        public void SummaryRowsComeFirstUntilHidden()
        {
            App app = new App();
            // Ascending is chosen first to show that summary rows lead whatever the order.
            app.Select(Resource.Id.upDownSpinner, "昇順");

            app.Get(Resource.Id.NHKRadioButton);
            Assert.Equal(SummaryRows.Concat(new[] { "北海道", "福岡県", "大阪府", "東京都" }), app.Names());
            // This check box hides the summary rows.
            app.Click(Resource.Id.QualifyNumberCheckBox);
            app.Click(Resource.Id.ButtonSort);
            Assert.Equal(new[] { "北海道", "福岡県", "大阪府", "東京都" }, app.Names());

            // It is unchecked again so that the World row shows after switching.
            app.Click(Resource.Id.QualifyNumberCheckBox);
            app.Get(Resource.Id.WorldRadioButton);
            // Names keep the quotes they have in the CSV.
            Assert.Equal(new[] { "World", "Japan", "Canada", "Netherlands", "\"Korea, South\"" }, app.Names());
            app.Click(Resource.Id.QualifyNumberCheckBox);
            app.Click(Resource.Id.ButtonSort);
            Assert.DoesNotContain("World", app.Names());
        }

        [Fact]
        public void SelectedRowNameGoesToListViewSelect()
        {
            App app = new App();
            app.Get(Resource.Id.JapanRadioButton);

            // Position 0 is ALL, so position 2 is Osaka.
            app.Do(() => app.View<ListView>(Resource.Id.ListViewTable).PerformItemClick(null, 2, 2));

            Assert.Equal("Osaka", app.Text(Resource.Id.ListViewSelect));
        }

        [Fact]
        public void SwitchingSourceShowsItsOwnData()
        {
            App app = new App();
            app.Get(Resource.Id.JapanRadioButton);

            // World has not been downloaded yet, so nothing is drawn.
            app.Click(Resource.Id.WorldRadioButton);
            Assert.Equal("***", app.Text(Resource.Id.TextView_InfectedTotal2));
            Assert.Empty(app.Rows());

            app.Click(Resource.Id.JapanRadioButton);
            Assert.Equal("131 [人]", app.Text(Resource.Id.TextView_InfectedTotal));
            Assert.Equal(4, app.Rows().Length);

            // 取り直しの途中で切り替えて戻っても、まだないデータは描かない
            app.Do(() =>
            {
                app.View<Button>(Resource.Id.ButtonGet).PerformClick();
                app.View<RadioButton>(Resource.Id.WorldRadioButton).PerformClick();
                app.View<RadioButton>(Resource.Id.JapanRadioButton).PerformClick();
            });
            Assert.Equal(4, app.Rows().Length);
        }

        [Fact]
        public void GraphShowsSelectedRegionAndBackReturns()
        {
            App app = new App();
            app.Get(Resource.Id.JapanRadioButton);
            app.Click(Resource.Id.ButtonGraph);
            // With no row selected, the graph screen does not open.
            Assert.IsType<MainActivity>(app.Screen);

            app.Do(() => app.View<ListView>(Resource.Id.ListViewTable).PerformItemClick(null, 1, 1));
            app.Click(Resource.Id.ButtonGraph);

            Assert.IsType<SubActivity>(app.Screen);
            Assert.Equal("Tokyo", app.Text(Resource.Id.pref_name2));
            Assert.Equal("04/10/2020", app.Text(Resource.Id.date2));
            Assert.Equal("79 [人]", app.Text(Resource.Id.inf_total2));
            // Tokyo の累計の最大 79、直近 7 日の新規の最大 67 → 両軸とも 10^2 + 1
            SfChart chart1 = app.View<SfChart>(Resource.Id.sfChart1);
            Assert.IsType<LogarithmicAxis>(chart1.PrimaryAxis);
            Assert.Equal(101, chart1.PrimaryAxis.Maximum);
            Assert.Equal(101, chart1.SecondaryAxis.Maximum);
            // 補助線（8.0／2.0／1.3／1.1 倍/week）は x = 1 で 1 - 1/倍率、地域の点は累計と直近 7 日の新規
            Assert.Equal(new[] { (1.0, 0.875), (1.0, 0.5), (1.0, 1 - 1 / 1.3), (1.0, 1 - 1 / 1.1) }, chart1.Series.Take(4).Select(s => Points(s)[0]));
            // Ten days of data give points for only the last three days.
            Assert.Equal(new[] { (52.0, 47.0), (64.0, 56.0), (79.0, 67.0) }, Points(chart1.Series[4]));
            // 初感染者確認からの経過日数と累計
            (double, double)[] days = Points(app.View<SfChart>(Resource.Id.sfChart2).Series.Single());
            // Day 9 is 4/10, so Tokyo's first confirmed case is on 4/1.
            Assert.Equal(new[] { (0.0, 5.0), (9.0, 79.0) }, new[] { days[0], days[9] });

            // Going back keeps both the selection and the list.
            app.Do(() => app.Screen.OnBackPressed());
            Assert.IsType<MainActivity>(app.Screen);
            Assert.Equal("Tokyo", app.Text(Resource.Id.ListViewSelect));
            Assert.Equal(4, app.Rows().Length);
        }

        /// <summary>
        /// 系列の点を XBindingPath / YBindingPath で読む（グラフが読むのと同じように）.
        /// </summary>
        static (double, double)[] Points(LineSeries series)
        {
            return ((System.Collections.IEnumerable)series.ItemsSource).Cast<object>()
                .Select(p => (Convert.ToDouble(p.GetType().GetProperty(series.XBindingPath).GetValue(p)), Convert.ToDouble(p.GetType().GetProperty(series.YBindingPath).GetValue(p))))
                .ToArray();
        }
    }
}
