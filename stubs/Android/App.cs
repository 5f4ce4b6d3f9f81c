// スタンドイン: Android.App（Activity と、実機の Instrumentation にあたるホスト）。
// 実機の代わりに、メインスレッドを 1 本動かして Activity を起動・表示・終了する。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Resources = Android.Content.Res.Resources;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal Instrumentation Host;

        public Intent Intent { get; set; }

        public Window Window { get; } = new Window();

        public LayoutInflater LayoutInflater => new LayoutInflater(Resources);

        public Resources Resources => Host.Resources;

        /// <summary>
        /// 画面のラベル（@string/… は values から引く）.
        /// </summary>
        public string Title => Resources.Resolve(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) as string;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void SetContentView(int layoutResID)
        {
            Window.DecorView = LayoutInflater.Inflate(layoutResID, null);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView?.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void StartActivity(Intent intent)
        {
            Host.Launch(intent);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            Host.Stack.Remove(this);
        }
    }

    /// <summary>
    /// 端末の代わりにアプリを動かすホスト.
    /// ハンドラと await の続きは、Android の Looper と同じく 1 本のメインスレッドで順に実行する.
    /// ハンドラから漏れた例外でアプリは止まり、WaitForIdleSync がその例外を投げる.
    /// </summary>
    public class Instrumentation
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> Queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly object Gate = new object();
        int Pending;
        Exception Crash;
        internal readonly List<Activity> Stack = new List<Activity>();
        internal Resources Resources;

        public Instrumentation()
        {
            // Mono は端末上で Shift_JIS などを持つ。.NET では登録が要る
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            new Thread(Loop) { IsBackground = true, Name = "main" }.Start();
        }

        /// <summary>
        /// 前面の Activity（全部閉じたら null）.
        /// </summary>
        public Activity CurrentActivity => Stack.LastOrDefault();

        public Activity StartActivitySync(Intent intent)
        {
            RunOnMainSync(() => Launch(intent));
            return CurrentActivity;
        }

        /// <summary>
        /// メインスレッドで action を実行し、アプリが待機状態になるまで待つ.
        /// </summary>
        public void RunOnMainSync(Action action)
        {
            Post(_ => action(), null);
            WaitForIdleSync();
        }

        /// <summary>
        /// 実行待ちの処理も、終わっていない async ハンドラもなくなるまで待つ.
        /// </summary>
        public void WaitForIdleSync()
        {
            lock (Gate)
            {
                while (Pending > 0 && Crash == null)
                    Monitor.Wait(Gate);
                if (Crash != null)
                    ExceptionDispatchInfo.Capture(Crash).Throw();
            }
        }

        internal void Launch(Intent intent)
        {
            Resources ??= new Resources(intent.ActivityType.Assembly);
            Activity activity = (Activity)Activator.CreateInstance(intent.ActivityType);
            activity.Host = this;
            activity.Intent = intent;
            activity.PerformCreate(null);
            Stack.Add(activity);
        }

        void Post(SendOrPostCallback callback, object state)
        {
            Started();
            Queue.Add((callback, state));
        }

        void Started()
        {
            lock (Gate)
                Pending++;
        }

        void Completed()
        {
            lock (Gate)
            {
                Pending--;
                Monitor.PulseAll(Gate);
            }
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext(this));
            foreach ((SendOrPostCallback callback, object state) in Queue.GetConsumingEnumerable())
            {
                try
                {
                    if (Crash == null)
                        callback(state);
                }
                catch (Exception e)
                {
                    lock (Gate)
                        Crash = e;
                }
                Completed();
            }
        }

        /// <summary>
        /// async void のハンドラを数え、その続きをメインスレッドへ戻す.
        /// </summary>
        class MainThreadContext : SynchronizationContext
        {
            readonly Instrumentation Host;

            public MainThreadContext(Instrumentation host)
            {
                Host = host;
            }

            public override void Post(SendOrPostCallback d, object state) => Host.Post(d, state);

            public override void OperationStarted() => Host.Started();

            public override void OperationCompleted() => Host.Completed();

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
