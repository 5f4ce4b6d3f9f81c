using Android.Widget;
using Xunit;

namespace COVID_19_Analysis_Android.Tests
{
    public class MainActivityTests
    {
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
    }
}
