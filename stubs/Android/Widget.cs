// スタンドイン: Android.Widget（アプリとレイアウトが使うウィジェットだけ）。
// 描画はしない。状態を持ち、ユーザの操作（PerformClick, Check, SetSelection, PerformItemClick）を受ける。
using System;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
    }

    public class TextView : View
    {
        public string Text { get; set; } = "";
    }

    public class Button : TextView
    {
    }

    public class EditText : TextView
    {
    }

    public class CompoundButton : Button
    {
        public bool Checked { get; set; }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public virtual void Toggle()
        {
            Checked = !Checked;
        }
    }

    public class CheckBox : CompoundButton
    {
    }

    public class RadioButton : CompoundButton
    {
        // 押すとチェックが入るだけで、外れはしない
        public override void Toggle()
        {
            if (Checked)
                return;
            if (Parent is RadioGroup group)
                group.Check(Id);
            else
                Checked = true;
        }
    }

    public class RadioGroup : LinearLayout
    {
        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public override void AddView(View child)
        {
            base.AddView(child);
            if (child is RadioButton button && button.Checked)
                CheckedRadioButtonId = button.Id;
        }

        public void Check(int id)
        {
            if (id == CheckedRadioButtonId)
                return;
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton button)
                    button.Checked = button.Id == id;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    public class ProgressBar : View
    {
        public int Max { get; set; } = 100;

        public int Progress { get; set; }
    }

    public abstract class AdapterView : ViewGroup
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            return ItemClick != null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        public BaseAdapter Adapter { get; set; }
    }

    public class Spinner : AdapterView
    {
        // android:entries の項目
        internal string[] Entries = new string[0];

        public int SelectedItemPosition { get; private set; }

        public object SelectedItem => Entries[SelectedItemPosition];

        public int Count => Entries.Length;

        public object GetItemAtPosition(int position) => Entries[position];

        public void SetSelection(int position)
        {
            SelectedItemPosition = position;
        }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }
}
