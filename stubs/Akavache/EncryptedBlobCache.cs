// Replacement for Akavache's EncryptedBlobCache (not the original library). NOT ENCRYPTED: the
// original sealed its data with the device keystore, which is not here, so the JSON is stored as
// plain text. The same class also backs BlobCache.LocalMachine.
using System.IO;
using SQLite;

namespace Akavache.Sqlite3
{
    /// <summary>
    /// One SQLite file (table CacheElement: Key primary key, Value JSON text) at path, made with its
    /// folder at the first call. Calls are serialized by a lock.
    /// </summary>
    public class EncryptedBlobCache : IBlobCache
    {
        [Table("CacheElement")]
        class Entry
        {
            [PrimaryKey] public string Key { get; set; }
            public string Value { get; set; }
        }

        readonly string _path;
        readonly object _lock = new object();
        SQLiteConnection _db;

        public EncryptedBlobCache(string path) { _path = path; }

        SQLiteConnection Db
        {
            get
            {
                if (_db == null)
                {
                    string dir = Path.GetDirectoryName(Path.GetFullPath(_path));
                    if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                    var db = new SQLiteConnection(_path);
                    db.CreateTable<Entry>();
                    _db = db;
                }
                return _db;
            }
        }

        public bool TryGet(string key, out string json)
        {
            lock (_lock)
            {
                Entry e = Db.Find<Entry>(key);
                json = e?.Value;
                return e != null;
            }
        }

        public void Insert(string key, string json)
        {
            lock (_lock) Db.InsertOrReplace(new Entry { Key = key, Value = json });
        }

        public void Invalidate(string key)
        {
            lock (_lock) Db.Delete<Entry>(key);
        }
    }
}
