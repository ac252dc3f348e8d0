// Stands in for Android.App.AlertDialog of Mono.Android and for the AndroidHUD component (AndHUD): both only
// keep what is on the screen until dismissed or timed out; the device taps a dialog's buttons by label.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public class AlertDialog : Java.Lang.Object
    {
        /// <summary>Dialogs on the screen, the newest last.</summary>
        internal static readonly List<AlertDialog> Showing = new List<AlertDialog>();
        internal readonly Context Owner;
        internal string Title, Message;
        internal View View;
        internal bool Cancelable = true;
        internal readonly List<(int Which, string Label, EventHandler<DialogClickEventArgs> Handler)> Buttons =
            new List<(int, string, EventHandler<DialogClickEventArgs>)>();

        internal AlertDialog(Context context) { Owner = context; }

        /// <summary>
        /// No icon is kept in this stub, where Android shows the icon the theme attribute names.
        /// </summary>
        public void SetIconAttribute(int attrId) { }

        public void SetTitle(string title) { Title = title; }

        public void SetMessage(string message) { Message = message; }

        public void SetCancelable(bool flag) { Cancelable = flag; }

        public void SetView(View view) { View = view; }

        /// <summary>The positive button.</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-1, text, handler);

        /// <summary>The negative button.</summary>
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(-2, text, handler);

        void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => b.Which == which);
            Buttons.Add((which, text, handler));
        }

        public void Show()
        {
            lock (Showing) if (!Showing.Contains(this)) Showing.Add(this);
        }

        public void Dismiss()
        {
            lock (Showing) Showing.Remove(this);
        }

        /// <summary>A tap on a button: its handler runs, then the dialog closes.</summary>
        internal void Press(int index)
        {
            var button = Buttons[index];
            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) { dialog = new AlertDialog(context); }

            public Builder SetIconAttribute(int attrId) => this;

            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }

            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.SetButton(text, handler);
                return this;
            }

            /// <summary>
            /// Every call returns the same dialog here, where Android builds a new one each time.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }
}

namespace AndroidHUD
{
    public enum MaskType { None = 1, Clear = 2, Black = 3 }

    /// <summary>One HUD at a time: a status (spinner), an error or a success, with an optional timeout.</summary>
    public class AndHUD
    {
        internal string Kind, Status;
        internal DateTime? Until;
        internal Action ClickCallback, CancelCallback;

        public static AndHUD Shared { get; } = new AndHUD();

        void Set(string kind, string status, TimeSpan? timeout, Action clickCallback, Action cancelCallback)
        {
            lock (this)
            {
                Kind = kind;
                Status = status;
                Until = timeout.HasValue ? DateTime.UtcNow + timeout.Value : null;
                ClickCallback = clickCallback;
                CancelCallback = cancelCallback;
            }
        }

        /// <summary>
        /// Progress, mask type and centering are ignored in this stub, and nothing is drawn.
        /// </summary>
        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black,
            TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null) =>
            Set("status", status, timeout, clickCallback, cancelCallback);

        public void ShowErrorWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null) =>
            Set("error", status, timeout, null, null);

        public void ShowSuccessWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null) =>
            Set("success", status, timeout, null, null);

        public void Dismiss(Context context) => Set(null, null, null, null, null);
    }
}
