// スタンドイン: Android.Content / Android.Content.PM / Android.Content.Res。
// Resources はアプリの Resource クラスと、出力先に写した Resources フォルダ（layout, values）を読む。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
        readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        internal readonly Type ActivityType;

        public Intent(Context packageContext, Type type)
        {
            ActivityType = type;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, double value) => Put(name, value);
        public Intent PutExtra(string name, int[] value) => Put(name, value);
        public Intent PutExtra(string name, double[] value) => Put(name, value);

        public string GetStringExtra(string name) => Get<string>(name, null);
        public int GetIntExtra(string name, int defaultValue) => Get(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => Get(name, defaultValue);
        public int[] GetIntArrayExtra(string name) => Get<int[]>(name, null);
        public double[] GetDoubleArrayExtra(string name) => Get<double[]>(name, null);

        Intent Put(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        T Get<T>(string name, T defaultValue)
        {
            return Extras.TryGetValue(name, out object value) && value is T t ? t : defaultValue;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        // (種類, 名前) ⇔ 値。アプリの Resource.Id / Resource.Layout の定数から作る
        readonly Dictionary<(string, string), int> Ids = new Dictionary<(string, string), int>();
        readonly Dictionary<int, string> Names = new Dictionary<int, string>();
        // values/*.xml の string と string-array
        readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        internal readonly string Folder;

        internal Resources(Assembly app)
        {
            Folder = Path.Combine(Path.GetDirectoryName(app.Location), "Resources");
            foreach (Type type in app.GetTypes().Where(t => t.DeclaringType?.Name == "Resource"))
            {
                foreach (FieldInfo field in type.GetFields().Where(f => f.IsLiteral))
                {
                    int value = (int)field.GetValue(null);
                    Ids[(type.Name.ToLowerInvariant(), field.Name)] = value;
                    Names[value] = field.Name;
                }
            }
            foreach (string file in Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml"))
            {
                foreach (XElement element in XDocument.Load(file).Root.Elements())
                {
                    string name = (string)element.Attribute("name");
                    if (element.Name == "string")
                        Values["@string/" + name] = element.Value;
                    else if (element.Name == "string-array")
                        Values["@array/" + name] = element.Elements("item").Select(i => i.Value).ToArray();
                }
            }
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return Ids.TryGetValue((defType, name), out int value) ? value : 0;
        }

        public string GetResourceEntryName(int resid)
        {
            return Names[resid];
        }

        /// <summary>
        /// "@string/名前" や "@array/名前" をその値に、それ以外はそのまま返す.
        /// </summary>
        internal object Resolve(string text)
        {
            return text != null && Values.TryGetValue(text, out object value) ? value : text;
        }
    }
}
