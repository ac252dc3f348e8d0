// Replacement for SQLite.Net-PCL (not the original library): the members RideShare.Core calls,
// handed on to sqlite-net-pcl (namespace SQLite). The platform argument is not used.
using System;
using System.IO;
using SQLite.Net.Interop;

namespace SQLite.Net.Interop
{
    /// <summary>Marker for the platform the app registers; nothing is read from it.</summary>
    public interface ISQLitePlatform { }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : ISQLitePlatform { }
}

namespace SQLite.Net
{
    /// <summary>A sqlite-net connection to the file at path (created with its folder if missing); thread-safe.</summary>
    public class SQLiteConnection : IDisposable
    {
        readonly global::SQLite.SQLiteConnection _conn;
        readonly object _lock = new object();

        public SQLiteConnection(ISQLitePlatform platform, string path)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            _conn = new global::SQLite.SQLiteConnection(path);
        }

        /// <summary>Creates the table for T if missing (adds missing columns otherwise).</summary>
        public void CreateTable<T>() { lock (_lock) _conn.CreateTable<T>(); }

        /// <summary>Inserts one row; returns the number of rows added.</summary>
        public int Insert(object obj) { lock (_lock) return _conn.Insert(obj); }

        public void Dispose() { lock (_lock) _conn.Dispose(); }
    }
}
