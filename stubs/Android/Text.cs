// Stands in for Android.Text of Mono.Android: input filters and types, and the text-change event arguments.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public interface IInputFilter { }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        internal readonly int Max;

        public InputFilterLengthFilter(int max) { Max = max; }
    }

    [Flags]
    public enum InputTypes { ClassNumber = 2 }

    public interface IEditable { }

    public class AfterTextChangedEventArgs : EventArgs
    {
        internal AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }

        public IEditable Editable { get; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs(IEnumerable<char> text, int afterCount) { Text = text; AfterCount = afterCount; }

        public IEnumerable<char> Text { get; }

        /// <summary>How many characters replaced the changed span: the whole text when set, one for a typed key.</summary>
        public int AfterCount { get; }
    }
}
