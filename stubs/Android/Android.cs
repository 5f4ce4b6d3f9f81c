// スタンドイン: Android.OS / Android.Graphics / Android.Runtime / Android.Util のうちアプリが使うもの。
using System;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color Rgb(int red, int green, int blue)
        {
            return new Color { A = 255, R = (byte)red, G = (byte)green, B = (byte)blue };
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // 実機ではライブラリのリソース ID を更新する。ここで更新するものはない
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        // logcat の代わりに標準エラーへ出す
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }
    }
}
