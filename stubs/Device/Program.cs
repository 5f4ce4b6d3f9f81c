// スタンドイン: 端末。MainLauncher の Activity を起動して画面を表示し、
// 標準入力から 1 行ずつコマンドを読んで操作として渡し、待機状態になるたびに前面の画面を表示する。
//   click <id> / select <id> <項目> / type <id> <文字列> / item <id> <行番号> / back
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace Device
{
    static class Program
    {
        static int Main()
        {
            Type launcher = Assembly.Load("COVID_19_Analysis_Android").GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Instrumentation host = new Instrumentation();
            try
            {
                host.StartActivitySync(new Intent(null, launcher));
                Print(host.CurrentActivity);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Trim().Split(' ', 3);
                    Activity activity = host.CurrentActivity;
                    View view = words.Length > 1 ? activity.FindViewById(activity.Resources.GetIdentifier(words[1], "id", null)) : null;
                    string argument = words.Length > 2 ? words[2] : "";
                    Action action = null;
                    switch (words[0])
                    {
                        case "click" when view != null:
                            // 無効なボタンは押せない
                            action = () => { if (view.Enabled) view.PerformClick(); };
                            break;
                        case "select" when view is Spinner spinner:
                            int position = Enumerable.Range(0, spinner.Count).FirstOrDefault(i => spinner.GetItemAtPosition(i).ToString() == argument, -1);
                            if (position >= 0)
                                action = () => spinner.SetSelection(position);
                            break;
                        case "type" when view is EditText text:
                            action = () => text.Text = argument;
                            break;
                        case "item" when view is ListView list:
                            if (int.TryParse(argument, out int row) && row >= 0 && row < list.Adapter.Count)
                                action = () => list.PerformItemClick(null, row, row);
                            break;
                        case "back":
                            action = () => activity.OnBackPressed();
                            break;
                    }
                    if (action == null)
                    {
                        Console.WriteLine("? " + line);
                        continue;
                    }
                    host.RunOnMainSync(action);
                    // When the last activity has finished, the run ends with 0, where a device
                    // would go back to its home screen.
                    if (host.CurrentActivity == null)
                        return 0;
                    Print(host.CurrentActivity);
                }
                return 0;
            }
            catch (Exception e)
            {
                Log.Error("AndroidRuntime", "FATAL EXCEPTION: main\n" + e);
                return 1;
            }
        }

        static void Print(Activity activity)
        {
            Console.WriteLine("==== " + activity.Title + " ====");
            Print(activity, activity.Window.DecorView);
            Console.WriteLine();
        }

        static void Print(Activity activity, View view)
        {
            if (view.Id != View.NoId)
                Console.WriteLine(activity.Resources.GetResourceEntryName(view.Id) + ": " + State(activity, view) + (view.Enabled ? "" : " (disabled)"));
            if (view is ViewGroup group && !(view is AdapterView))
                for (int i = 0; i < group.ChildCount; i++)
                    Print(activity, group.GetChildAt(i));
        }

        static string State(Activity activity, View view)
        {
            switch (view)
            {
                case CompoundButton button:
                    return (button.Checked ? "[x] " : "[ ] ") + button.Text;
                case TextView text:
                    return text.Text;
                case RadioGroup group:
                    return group.CheckedRadioButtonId == View.NoId ? "" : activity.Resources.GetResourceEntryName(group.CheckedRadioButtonId);
                case Spinner spinner:
                    return spinner.SelectedItem.ToString();
                case ProgressBar progress:
                    return progress.Progress + "/" + progress.Max;
                case ListView list:
                    return list.Adapter.Count + " rows" + string.Concat(Enumerable.Range(0, list.Adapter.Count)
                        .Select(i => "\n  " + string.Join(" | ", Texts(list.Adapter.GetView(i, null, list)))));
                case SfChart chart:
                    return Axis("PrimaryAxis", chart.PrimaryAxis) + Axis("SecondaryAxis", chart.SecondaryAxis)
                        + string.Concat(chart.Series.Select(s => $"\n  {s.GetType().Name} #{s.Color.R:X2}{s.Color.G:X2}{s.Color.B:X2}:"
                            + string.Concat(((IEnumerable)s.ItemsSource).Cast<object>().Select(p => $" ({Value(p, s.XBindingPath)}, {Value(p, s.YBindingPath)})"))));
                default:
                    return "";
            }
        }

        static string[] Texts(View view)
        {
            if (view is ViewGroup group)
                return Enumerable.Range(0, group.ChildCount).SelectMany(i => Texts(group.GetChildAt(i))).ToArray();
            return view is TextView text ? new[] { text.Text } : new string[0];
        }

        static string Axis(string name, ChartAxis axis)
        {
            return $"\n  {name}: {axis.GetType().Name} {axis.Minimum} .. {axis.Maximum} \"{axis.Title.Text}\" {axis.LabelStyle.LabelFormat}";
        }

        static object Value(object point, string path)
        {
            return point.GetType().GetProperty(path).GetValue(point);
        }
    }
}
