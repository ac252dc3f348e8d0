// Stands in for Java.Lang of Mono.Android: the Java object base class and java.lang.Exception.
namespace Java.Lang
{
    /// <summary>Base of the framework's objects. It can also box an int or a string (the implicit conversions).</summary>
    public class Object : System.IDisposable
    {
        internal readonly object Value;

        public Object() { }

        internal Object(object value) { Value = value; }

        public void Dispose() { }

        public static implicit operator Object(int value) => new Object(value);

        public static implicit operator Object(string value) => value == null ? null : new Object(value);

        public override string ToString() => Value != null ? Value.ToString() : base.ToString();
    }

    public class Exception : System.Exception
    {
        public Exception() { }

        public Exception(string message) : base(message) { }
    }
}
