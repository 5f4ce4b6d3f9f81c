using System;
using Android.Widget;
using Xunit;

namespace COVID_19_Analysis_Android.Tests
{
    /// <summary>
    /// Get: stubs/www の各ソースから、累計・前回と当日の新規・7 日間の増加速度を出す.
    /// 期待値はデータ（2020/4/1〜4/10）から手で計算したもの.
    /// </summary>
    public class GetTests
    {
        [Theory]
        // MHLW: 日ごとの新規。Tokyo 累計 79、4/3 の累計 12 → 79/12。Hokkaido は 4/3 の累計が 0 なので増加速度は 0
        [InlineData(Resource.Id.JapanRadioButton, Resource.Id.TextView_CenterDate, Resource.Id.TextView_InfectedTotal, "131 [人]",
            "Tokyo | 79 | 12 | 15 | 6.5833", "Hokkaido | 11 | 0 | 1 | 0.0000")]
        // JHU: 累計。Netherlands は引用符つきの州の行と合わせて 120+4、4/3 は 30+1 → 124/31。Japan は 4/3 の累計が 0
        [InlineData(Resource.Id.WorldRadioButton, Resource.Id.TextView_CenterDate2, Resource.Id.TextView_InfectedTotal2, "429 [人]",
            "Netherlands | 124 | 16 | 20 | 4.0000", "Japan | 60 | 5 | 10 | 0.0000")]
        // NHK: 全国は国内の発表数、その他は全国から地方の累計を引いたもの（1,0,2,0,1,0,0,3,0,1）
        [InlineData(Resource.Id.NHKRadioButton, Resource.Id.TextView_CenterDate, Resource.Id.TextView_InfectedTotal, "377 [人]",
            "東京都 | 233 | 35 | 40 | 6.2973", "関東地方 | 233 | 35 | 40 | 6.2973", "その他 | 8 | 0 | 1 | 2.6667")]
        // JAG: 1 行 1 例。「欠番」の行は読まない。その他は地方に入らない「不明」
        [InlineData(Resource.Id.JAGRadioButton, Resource.Id.TextView_CenterDate, Resource.Id.TextView_InfectedTotal, "40 [人]",
            "東京都 | 21 | 3 | 4 | 5.2500", "近畿地方 | 8 | 2 | 1 | 8.0000", "その他 | 4 | 0 | 1 | 2.0000")]
        public void GetFillsSummaryAndList(int radioButton, int dateId, int totalId, string total, params string[] rows)
        {
            App app = new App();

            app.Get(radioButton);

            // Every source's data ends on 4/10, and the date is shown month first.
            Assert.Equal("04/10/2020", app.Text(dateId));
            Assert.Equal(total, app.Text(totalId));
            foreach (string row in rows)
                Assert.Equal(row, app.Row(row.Split(" | ")[0]));
        }

        [Fact]
        public void FailedDownloadShowsItsMessageAndGetWorksAgain()
        {
            App app = new App();
            app.Get(Resource.Id.JapanRadioButton);
            // The base URL is kept so it can be restored, and the same app must then recover.
            string www = Environment.GetEnvironmentVariable("COVID_19_DATA_URL");

            Environment.SetEnvironmentVariable("COVID_19_DATA_URL", www + "/nowhere");
            app.Click(Resource.Id.ButtonGet);
            // The message names the URL whose download failed.
            Assert.Contains("/nowhere/public/opendata/newly_confirmed_cases_daily.csv", app.Text(Resource.Id.CommentText));
            // The button must be enabled again after a failure, or no retry is possible.
            Assert.True(app.View<Button>(Resource.Id.ButtonGet).Enabled);
            // Switching away and back redraws from stored data, and the failed download left none.
            app.Click(Resource.Id.WorldRadioButton);
            app.Click(Resource.Id.JapanRadioButton);
            Assert.Equal("***", app.Text(Resource.Id.TextView_InfectedTotal));
            Assert.Empty(app.Rows());

            Environment.SetEnvironmentVariable("COVID_19_DATA_URL", www);
            app.Click(Resource.Id.ButtonGet);
            Assert.Equal("131 [人]", app.Text(Resource.Id.TextView_InfectedTotal));
        }
    }
}
