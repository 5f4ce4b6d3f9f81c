// スタンドイン: AndroidX.AppCompat（Activity との違いは持たない）。
using Android.App;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }
}
