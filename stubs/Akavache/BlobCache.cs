// Replacement for Akavache (not the original library): only the members the app calls.
// Every call does its work at once on the calling thread and returns an observable that has
// already finished, so it works without a subscriber and a subscriber is called back during
// Subscribe. Failures (missing key, JSON or SQLite errors) come as OnError, never as a throw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using Akavache.Sqlite3;
using Newtonsoft.Json;

namespace Akavache
{
    /// <summary>A store of JSON text by key. Implementations are thread-safe.</summary>
    public interface IBlobCache
    {
        bool TryGet(string key, out string json);
        void Insert(string key, string json);
        void Invalidate(string key);
    }

    /// <summary>
    /// The app's two caches. Unless Secure is set, each is a SQLite file under
    /// LocalApplicationData/ApplicationName (blobs.db, secret.db), its path fixed at the first read
    /// of the property and the file made at the first call on it.
    /// </summary>
    public static class BlobCache
    {
        static readonly object Gate = new object();
        static IBlobCache _localMachine, _secure;

        public static string ApplicationName { get; set; }

        /// <summary>Nothing to do: the caches open on first use.</summary>
        public static void EnsureInitialized() { }

        public static IBlobCache LocalMachine { get { lock (Gate) return _localMachine ??= Default("blobs.db"); } }

        public static IBlobCache Secure
        {
            get { lock (Gate) return _secure ??= Default("secret.db"); }
            set { lock (Gate) _secure = value; }
        }

        static IBlobCache Default(string file)
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
            string app = string.IsNullOrEmpty(ApplicationName) ? "Akavache" : ApplicationName;
            return new EncryptedBlobCache(Path.Combine(root, app, file));
        }
    }

    /// <summary>
    /// Objects are stored as Newtonsoft JSON (no type names) under the key as given: there is no
    /// type prefix, so noTypePrefix changes nothing and one key holds one value per cache.
    /// </summary>
    public static class BlobCacheExtensions
    {
        static readonly JsonSerializerSettings Json = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None };

        public static IObservable<T> GetObjectAsync<T>(this IBlobCache cache, string key, bool noTypePrefix = false)
        {
            return Run(() => cache.TryGet(key, out string json)
                ? JsonConvert.DeserializeObject<T>(json, Json)
                : throw new KeyNotFoundException("The given key '" + key + "' was not present in the cache."));
        }

        public static IObservable<Unit> InsertObject<T>(this IBlobCache cache, string key, T value)
        {
            return Run(() => { cache.Insert(key, JsonConvert.SerializeObject(value, typeof(T), Json)); return Unit.Default; });
        }

        /// <summary>The stored value, or else fetch()'s, which is stored first.</summary>
        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache cache, string key, Func<T> fetch)
        {
            return Run(() =>
            {
                if (cache.TryGet(key, out string json)) return JsonConvert.DeserializeObject<T>(json, Json);
                T value = fetch();
                cache.Insert(key, JsonConvert.SerializeObject(value, typeof(T), Json));
                return value;
            });
        }

        /// <summary>Removes the key; a missing key is no error.</summary>
        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache cache, string key)
        {
            return Run(() => { cache.Invalidate(key); return Unit.Default; });
        }

        static IObservable<T> Run<T>(Func<T> work)
        {
            T result;
            try { result = work(); }
            catch (Exception ex) { return Observable.Throw<T>(ex); }
            return Observable.Return(result);
        }
    }

    /// <summary>Registers nothing: the caches are reached through BlobCache.</summary>
    public class Registrations
    {
        public void Register(Action<Func<object>, Type> registerFunction) { }
    }
}

namespace Akavache.Mobile
{
    /// <summary>Registers nothing.</summary>
    public class Registrations
    {
        public void Register(Action<Func<object>, Type> registerFunction) { }
    }
}

namespace Akavache.Sqlite3
{
    /// <summary>Registers nothing.</summary>
    public class Registrations
    {
        public void Register(Action<Func<object>, Type> registerFunction) { }
    }
}
