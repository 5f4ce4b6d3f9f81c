/*
 * Feeds a list of TableItem rows to an Android list view. It indexes the list it was given,
 * reports its count, and builds or reuses a row view for each position. GetView inflates the
 * PrefecturalData layout only when no recycled view is passed in, then fills its five text fields
 * from the item at that position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace COVID_19_Analysis_Android
{
    /// <summary>
    /// リスト出力のための Adapter.
    /// </summary>
    internal class CustomListAdapter : BaseAdapter<TableItem>
    {
        // リストデータ
        List<TableItem> items;

        // リストにデータを出していくためのコンテキスト
        Activity context;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="context"></param>
        /// <param name="items"></param>
        public CustomListAdapter(Activity context, List<TableItem> items)
        {
            this.context = context;
            // The list is stored by reference, so Count and GetView see later changes to it on
            // their next call.
            this.items = items;
        }

        /// <summary>
        /// index 番目の指定.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override TableItem this[int position]
        {
            get { return items[position]; }
        }

        /// <summary>
        /// 項目数を取得.
        /// </summary>
        public override int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// 項目番号を取得.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {
            // The position itself serves as the id, so ids stay stable only while the list order
            // is unchanged.
            return position;
        }

        /// <summary>
        /// Item を取得.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var tableItem = items[position];
            // Android hands back a previously returned row as convertView, so a new layout is
            // inflated only when there is none to reuse.
            var view = convertView;

            // Item レイアウトの取得.
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.PrefecturalData, null);

            // Text をセットする.
            view.FindViewById<TextView>(Resource.Id.PrefectureName).Text = tableItem.PrefectureName;
            view.FindViewById<TextView>(Resource.Id.InfectedTotal).Text = tableItem.InfectedTotal.ToString();
            view.FindViewById<TextView>(Resource.Id.DailyPre).Text = tableItem.DailyPre.ToString();
            view.FindViewById<TextView>(Resource.Id.Daily).Text = tableItem.Daily.ToString();
            // F4 always prints four decimals, for example 1.5 becomes 1.5000.
            view.FindViewById<TextView>(Resource.Id.InfectedSpeed).Text = tableItem.InfectedSpeed.ToString("F4");

            return view;
        }
    }
}
