using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using COVID_19_Analysis_Android;

// 設定 COVID_19_DATA_URL をテストごとに変えるので、並べて走らせない
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace COVID_19_Analysis_Android.Tests
{
    /// <summary>
    /// ホストで MainActivity を起動し、ユーザの操作を渡して、待機状態になるまで待つ.
    /// </summary>
    public sealed class App
    {
        readonly Instrumentation Host;

        public App()
        {
            // 端末の言語設定に左右されないように
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            string www = AppContext.BaseDirectory;
            // BaseDirectory ends with a slash, so without TrimEnd GetDirectoryName would only drop
            // that slash and the loop would never climb. If no ancestor holds stubs/www, the path
            // turns null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(www, "stubs", "www")))
                www = Path.GetDirectoryName(www.TrimEnd('/'));
            Environment.SetEnvironmentVariable("COVID_19_DATA_URL", new Uri(Path.Combine(www, "stubs", "www")).AbsoluteUri);
            Host = new Instrumentation();
            Host.StartActivitySync(new Intent(null, typeof(MainActivity)));
        }

        public Activity Screen => Host.CurrentActivity;

        public T View<T>(int id) where T : View => Screen.FindViewById<T>(id);

        public string Text(int id) => View<TextView>(id).Text;

        public void Do(Action action) => Host.RunOnMainSync(action);

        public void Click(int id) => Do(() => Screen.FindViewById(id).PerformClick());

        public void Get(int radioButton)
        {
            // The source radio button is clicked first, so ButtonGet is pressed with that source
            // already checked.
            Click(radioButton);
            Click(Resource.Id.ButtonGet);
        }

        public void Select(int spinner, string item)
        {
            Spinner s = View<Spinner>(spinner);
            // First throws when no item equals the text, so a misspelt item fails the test instead
            // of leaving the selection as it was.
            Do(() => s.SetSelection(Enumerable.Range(0, s.Count).First(i => (string)s.GetItemAtPosition(i) == item)));
        }

        /// <summary>
        /// ListViewTable の各行（名前 | 累計 | 前回 | 当日 | 増加速度）.
        /// </summary>
        public string[] Rows()
        {
            ListView list = View<ListView>(Resource.Id.ListViewTable);
            return Enumerable.Range(0, list.Adapter.Count).Select(i => list.Adapter.GetView(i, null, list)).Select(row => string.Join(" | ",
                new[] { Resource.Id.PrefectureName, Resource.Id.InfectedTotal, Resource.Id.DailyPre, Resource.Id.Daily, Resource.Id.InfectedSpeed }
                    .Select(id => row.FindViewById<TextView>(id).Text))).ToArray();
        }

        /// <summary>
        /// The " | " suffix keeps a name from matching longer names that begin with it; Single
        /// throws on zero or several matches.
        /// </summary>
        public string Row(string name) => Rows().Single(r => r.StartsWith(name + " | "));

        public string[] Names() => Rows().Select(r => r.Split(" | ")[0]).ToArray();

        public void Type(int editText, string text) => Do(() => View<EditText>(editText).Text = text);
    }
}
