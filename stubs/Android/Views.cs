// スタンドイン: Android.Views（View, ViewGroup, Window, LayoutInflater）。
// LayoutInflater は Resources/layout/<名前>.xml を読み、要素名のウィジェットを作る。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public class View
    {
        public const int NoId = -1;

        public int Id { get; set; } = NoId;

        public bool Enabled { get; set; } = true;

        public ViewGroup Parent { get; internal set; }

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public virtual View FindViewById(int id)
        {
            return id == Id ? this : null;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> Children = new List<View>();

        public int ChildCount => Children.Count;

        public View GetChildAt(int index) => Children[index];

        public virtual void AddView(View child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        public override View FindViewById(int id)
        {
            return base.FindViewById(id) ?? Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
        }
    }

    public class Window
    {
        public View DecorView { get; internal set; }
    }

    public class LayoutInflater
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly Resources Resources;

        internal LayoutInflater(Resources resources)
        {
            Resources = resources;
        }

        public View Inflate(int resource, ViewGroup root)
        {
            string file = Path.Combine(Resources.Folder, "layout", Resources.GetResourceEntryName(resource) + ".xml");
            View view = Create(XDocument.Load(file).Root);
            root?.AddView(view);
            return root ?? view;
        }

        View Create(XElement element)
        {
            // com.syncfusion.charts.SfChart → Com.Syncfusion.Charts.SfChart、TextView → Android.Widget.TextView
            string name = element.Name.LocalName.Contains('.')
                ? string.Join(".", element.Name.LocalName.Split('.').Select(s => char.ToUpperInvariant(s[0]) + s.Substring(1)))
                : "Android.Widget." + element.Name.LocalName;
            View view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType(name, true));

            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == AndroidNs))
            {
                switch (attribute.Name.LocalName)
                {
                    case "id":
                        view.Id = Resources.GetIdentifier(attribute.Value.Split('/')[1], "id", null);
                        break;
                    case "text":
                        ((TextView)view).Text = (string)Resources.Resolve(attribute.Value);
                        break;
                    case "checked":
                        ((CompoundButton)view).Checked = attribute.Value == "true";
                        break;
                    case "entries":
                        ((Spinner)view).Entries = (string[])Resources.Resolve(attribute.Value);
                        break;
                }
            }
            foreach (XElement child in element.Elements())
                ((ViewGroup)view).AddView(Create(child));
            return view;
        }
    }
}
