// Stands in for Android.Widget of Mono.Android: the widgets the app's layouts use (state and events only),
// list and spinner adapters, and Toast.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android.Widget's views as state plus events. TextView applies length filters and
    /// raises its change events on every replace. Type on TextView and on SearchView plays typing
    /// one key at a time. AdapterView builds rows from its adapter on the UI loop, and Toast
    /// records its text with an expiry time.
    /// </summary>
    public class TextView : View
    {
        string text = "";
        IInputFilter[] filters = Array.Empty<IInputFilter>();
        internal string Hint;
        internal int Caret;

        public TextView(Context context) : base(context) { }

        public enum BufferType { Normal, Spannable, Editable }

        /// <summary>Setting it runs TextChanged, AfterTextChanged, then PropertyChanged("Text") if it changed.</summary>
        public string Text
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public void SetText(string text, BufferType type) => Replace(text ?? "", 0);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public int SelectionStart => Caret;

        public InputTypes InputType { get; set; }

        public void SetFilters(IInputFilter[] filters) { this.filters = filters ?? Array.Empty<IInputFilter>(); }

        /// <summary>
        /// Colour and typeface calls are ignored; nothing is drawn.
        /// </summary>
        public void SetTextColor(Color color) { }

        public void SetTypeface(Typeface tf, TypefaceStyle style) { }

        int MaxLength => filters.OfType<InputFilterLengthFilter>().Select(f => f.Max).DefaultIfEmpty(int.MaxValue).Min();

        internal void Replace(string value, int caret, int? afterCount = null)
        {
            if (value.Length > MaxLength)
                value = value.Substring(0, MaxLength);
            var old = text;
            text = value;
            Caret = Math.Min(caret, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, afterCount ?? value.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(this)));
            if (old != value)
                Changed(nameof(Text));
        }

        /// <summary>The user clears the field, then types the text a key at a time at the caret.</summary>
        internal void Type(string value)
        {
            if (text != "")
                Replace("", 0);
            foreach (var c in value)
            {
                if (InputType.HasFlag(InputTypes.ClassNumber) && !char.IsDigit(c) || text.Length >= MaxLength)
                    continue;
                var at = Math.Clamp(Caret, 0, text.Length);
                Replace(text.Insert(at, c.ToString()), at + 1, 1);
            }
        }

        sealed class Editable : Java.Lang.Object, IEditable
        {
            readonly TextView view;

            internal Editable(TextView view) { this.view = view; }

            public override string ToString() => view.Text;
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }

        /// <summary>
        /// Any index is stored as it is, where Android throws IndexOutOfBoundsException for one
        /// outside the text; Replace and Type clamp it later.
        /// </summary>
        public void SetSelection(int index) { Caret = index; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                Changed(nameof(Checked));
            }
        }

        internal void SetCheckedQuietly(bool value) { isChecked = value; }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            internal CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }

            public bool IsChecked { get; }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        internal string Image;

        public ImageView(Context context) : base(context) { }

        public void SetImageBitmap(Bitmap bm) { Image = bm == null ? null : "bitmap"; }

        public void SetImageDrawable(Drawable drawable) { Image = drawable?.GetType().Name; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RatingBar : View
    {
        float rating;

        public RatingBar(Context context) : base(context) { }

        public float Rating
        {
            get => rating;
            set { if (rating != value) { rating = value; Changed(nameof(Rating)); } }
        }

        /// <summary>Background, secondary progress and progress layers.</summary>
        public Drawable ProgressDrawable { get; } = new LayerDrawable(new[] { new Drawable(), new Drawable(), new Drawable() });
    }

    public class SearchView : LinearLayout
    {
        internal const int MagIconId = 0x01020101;
        internal string Query = "", QueryHint;

        public SearchView(Context context) : base(context)
        {
            AddChild(new ImageView(context) { Id = MagIconId });
        }

        public void SetQueryHint(string hint) { QueryHint = hint; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        /// <summary>The user clears the query, then types the text a key at a time.</summary>
        internal void Type(string value)
        {
            if (Query != "")
                SetQuery("");
            foreach (var c in value)
                SetQuery(Query + c);
        }

        void SetQuery(string query)
        {
            Query = query;
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(query));
        }

        public class QueryTextChangeEventArgs : EventArgs
        {
            internal QueryTextChangeEventArgs(string newText) { NewText = newText; }

            public string NewText { get; }

            public bool Handled { get; set; }
        }
    }

    /// <summary>Lists and spinners: rows come from the adapter's GetView, built once per position on the UI loop
    /// (again only for positions a changed count adds).</summary>
    public abstract class AdapterView : ViewGroup
    {
        readonly List<View> rows = new List<View>();

        protected AdapterView(Context context) : base(context) { }

        internal abstract IAdapter CurrentAdapter { get; }

        /// <summary>A new adapter: its rows are built on the UI loop, as the next layout pass would.</summary>
        internal void ResetRows()
        {
            lock (rows) rows.Clear();
            UiLoop.Post(() => EnsureRows());
        }

        /// <summary>Builds the rows of new positions and drops those past the adapter's count.</summary>
        internal IReadOnlyList<View> EnsureRows()
        {
            var adapter = CurrentAdapter;
            var count = adapter?.Count ?? 0;
            lock (rows)
            {
                // A position's row is built once with a null convertView and never asked for
                // again. An item that changes at an existing position keeps its old row, where a
                // real list calls GetView again on each layout.
                if (rows.Count > count)
                    rows.RemoveRange(count, rows.Count - count);
                for (var i = rows.Count; i < count; i++)
                    rows.Add(adapter.GetView(i, null, this));
                return rows.ToArray();
            }
        }

        internal override IEnumerable<View> Children { get { lock (rows) return rows.ToArray(); } }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) { Position = position; }

            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter adapter;

        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter
        {
            get => adapter;
            set { adapter = value; ResetRows(); }
        }

        internal override IAdapter CurrentAdapter => adapter;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position));
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;
        int selected;

        public Spinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; selected = 0; ResetRows(); }
        }

        internal override IAdapter CurrentAdapter => adapter;

        public int SelectedItemPosition => (adapter?.Count ?? 0) == 0 ? -1 : Math.Min(selected, adapter.Count - 1);

        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : adapter.GetItem(SelectedItemPosition);

        internal void Select(int position)
        {
            selected = position;
            Changed(nameof(SelectedItemPosition));
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }

    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => null;
    }

    /// <summary>Rows from one of the app's string arrays, each shown in a framework text row.</summary>
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int layout;
        readonly string[] items;

        internal ArrayAdapter(Context context, int layout, string[] items)
        {
            this.context = context;
            this.layout = layout;
            this.items = items;
        }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, textViewResId, AppPackage.GetArray(textArrayResId));

        /// <summary>
        /// Ignored, so drop-down rows use the same layout as the closed spinner.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }

        public override int Count => items.Length;

        public override Java.Lang.Object GetItem(int position) => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
            var text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            text.Text = items[position];
            return view;
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    /// <summary>Stays on the screen for its length (2 s or 3.5 s).</summary>
    public class Toast : Java.Lang.Object
    {
        internal static readonly List<(string Text, DateTime Until)> Shown = new List<(string, DateTime)>();
        readonly string text;
        readonly ToastLength duration;

        Toast(string text, ToastLength duration)
        {
            this.text = text;
            this.duration = duration;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        public void Show()
        {
            // Each toast's time starts when Show is called, so two shown together overlap in
            // Shown, where Android queues them one after another.
            lock (Shown) Shown.Add((text, DateTime.UtcNow.AddSeconds(duration == ToastLength.Long ? 3.5 : 2)));
        }
    }
}
