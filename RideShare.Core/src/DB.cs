/*
 * Stores Position records in a local SQLite database through one shared connection, created
 * lazily. The first read of Instance takes the platform from Splat if DBPlatform was not set,
 * opens the file at AppSettings.SQLiteDatabasePath and creates the Position table if needed.
 */
using SQLite.Net;
using SQLite.Net.Interop;
using Splat;
using RideShare.Core.Models;

namespace RideShare.Core
{
    public class DB
    {
        SQLiteConnection _db;
        public static ISQLitePlatform DBPlatform;

        static DB _instance;

        DB(ISQLitePlatform platform, string path)
        {

            _db = new SQLiteConnection(platform, path);
            _db.CreateTable<Position>();
        }

        public static DB Instance
        {
            get
            {
                if (_instance == null)
                {
                    if (DBPlatform == null)
                    {
                        DBPlatform = Locator.Current.GetService<ISQLitePlatform>();
                    }

                    // The path and platform are read only here, so they must be set before the
                    // first access; later changes do not affect the cached instance.
                    _instance = new DB(DBPlatform, AppSettings.SQLiteDatabasePath);
                }
                return _instance;
            }
        }

        public int InsertPosition(Position pos)
        {
            return this._db.Insert(pos);
        }

    }
}
