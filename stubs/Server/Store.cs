// Replacement for the app's outside services (ride-share REST API, PubNub, UDP position server, Google Maps web APIs):
// the in-memory state they share, seeded from data/*.json, the PubNub message store and the geo helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace RideShare.Stubs.Server
{
    public class Settings
    {
        public string Url { get; set; } = "http://127.0.0.1:5080";
        public int UdpPort { get; set; } = 6969;
        public int OfferTimeoutSeconds { get; set; } = 30;
        public string MinAppVersion { get; set; } = "2.0";
        public string LatestAppVersion { get; set; } = "2.1";
        public string UpgradeUrl { get; set; }
        public int FreeCancelMinutes { get; set; } = 5;
        public double CitySpeedKmh { get; set; } = 30;
        public int GeocodeRadiusMeters { get; set; } = 250;
        public int SubscribeTimeoutSeconds { get; set; } = 20;
        public double DonationBase { get; set; } = 4;
        public double DonationPerKm { get; set; } = 1.6;
        public double DonationPerMinute { get; set; } = 0.3;
    }

    public class GeocoderConfig { public string Name { get; set; } public string ClientId { get; set; } public string CryptoKey { get; set; } }
    public class Motd { public int Id { get; set; } public int Type { get; set; } public string Title { get; set; } public string Content { get; set; } }

    public class Area
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public List<string> GeohashPrefixes { get; set; }
        public string SubscribeKey { get; set; }
        public string PublishKey { get; set; }
        public string UserSupportPhone { get; set; }
        public string UserSupportEmail { get; set; }
        public string DriverSupportPhone { get; set; }
        public string DriverSupportEmail { get; set; }
        public double CancellationFee { get; set; }
        public double ReferralAmount { get; set; }
        public double RewardAmount { get; set; }
        public string Geocoder { get; set; }
        public GeocoderConfig GeocoderConfig { get; set; }
        public Motd Motd { get; set; }
    }

    public class Card
    {
        public string Hash { get; set; }
        public string Number { get; set; }
        public string Name { get; set; }
        public string Cvv { get; set; }
        public string Label { get; set; }
        public string Expiration { get; set; }
        public string Brand { get; set; }
        public bool IsDefault { get; set; }
    }

    public class User
    {
        public string FacebookId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Locale { get; set; }
        public string PictureUrl { get; set; }
        public string Hash { get; set; }
        public string ReferralCode { get; set; }
        public double Rating { get; set; } = 5;
        public int RatingCount { get; set; }
        public double Credit { get; set; }
        public int SingleRideCredit { get; set; }
        public List<Card> Cards { get; set; } = new List<Card>();
        public List<string> Vouchers { get; set; } = new List<string>();
        public bool IsDriver { get; set; }
        public string DriverChannelHash { get; set; }
        public string CarPictureUrl { get; set; }
        public string CarMake { get; set; }
        public string CarModel { get; set; }
        public string CarColor { get; set; }
        // Runtime state of a driver and of the session.
        [JsonIgnore] public bool Online;
        [JsonIgnore] public string UdpHash;
        [JsonIgnore] public string Position;
        [JsonIgnore] public DateTime LastSeen;
        [JsonIgnore] public string AreaCode;
        [JsonIgnore] public string Name => (FirstName + " " + LastName).Trim();

        public void AddRating(int outOfTen)
        {
            Rating = (Rating * RatingCount + outOfTen / 2.0) / (RatingCount + 1);
            RatingCount++;
        }
    }

    public class Voucher
    {
        public string Code { get; set; }
        public string Hash { get; set; }
        public double Amount { get; set; }
        public string AreaCode { get; set; }
        public DateTime ExpireAt { get; set; }
    }

    public class Place
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FormattedAddress { get; set; }
        public string Vicinity { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public string[] Types { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }
    }

    public class Ride
    {
        public string Hash, AreaCode, Position, Address, Status;
        public User Passenger, Driver, OfferedTo;
        public HashSet<User> Tried = new HashSet<User>();
        public int OfferSeq;
        public DateTime CreatedAt, OfferDeadline;
        public DateTime? AcceptedAt;
        public double Toll, SuggestedDonation, Donation, PaidByCredit, CancellationFee;
        public string PaidCard;
        public bool Donated;
        public int? PassengerRatingGiven, DriverRatingGiven;
        public HashSet<string> Acks = new HashSet<string>();
        public bool Active => Status is "requested" or "accepted" or "arrived" or "started";
        public bool Engaged => Status is "accepted" or "arrived" or "started";
    }

    public class Store
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower,
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            WriteIndented = false,
        };

        public readonly object Sync = new object();
        public readonly CancellationTokenSource Stopping = new CancellationTokenSource();
        public Settings Settings;
        public List<Area> Areas;
        public List<User> Users;
        public List<Voucher> Vouchers;
        public List<Place> Places;
        public readonly Dictionary<string, User> Tokens = new Dictionary<string, User>();
        public readonly List<Ride> Rides = new List<Ride>();
        public readonly List<object> Applications = new List<object>();
        public readonly List<string> Logs = new List<string>();

        readonly Dictionary<string, List<KeyValuePair<long, string>>> channels = new Dictionary<string, List<KeyValuePair<long, string>>>();
        long lastTimetoken;
        TaskCompletionSource<bool> changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public Store(string dataDir)
        {
            T Load<T>(string name) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dataDir, name)), Json);
            Settings = Load<Settings>("settings.json");
            Areas = Load<List<Area>>("areas.json");
            Users = Load<List<User>>("users.json");
            Vouchers = Load<List<Voucher>>("vouchers.json");
            Places = Load<List<Place>>("places.json");
            foreach (var u in Users)
            {
                u.Hash ??= NewHash();
                foreach (var c in u.Cards) c.Hash ??= NewHash(8);
            }
        }

        public static string NewHash(int bytes = 16) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes)).ToLowerInvariant();

        public Area AreaAt(string geohash)
        {
            geohash = (geohash ?? "").ToLowerInvariant();
            return Areas.Select(a => new { a, len = a.GeohashPrefixes.Where(p => geohash.StartsWith(p)).Select(p => p.Length).DefaultIfEmpty(0).Max() })
                .Where(x => x.len > 0).OrderByDescending(x => x.len).Select(x => x.a).FirstOrDefault();
        }

        // PubNub store: timetokens are 17-digit counts of 100 ns since the Unix epoch, strictly increasing.
        public long Now()
        {
            lock (Sync)
            {
                lastTimetoken = Math.Max(lastTimetoken + 1, (DateTime.UtcNow - DateTime.UnixEpoch).Ticks);
                return lastTimetoken;
            }
        }

        public long Publish(string channel, object message) => PublishJson(channel, message as string ?? JsonSerializer.Serialize(message, Json));

        public long PublishJson(string channel, string json)
        {
            lock (Sync)
            {
                long tt = Now();
                if (!channels.TryGetValue(channel, out var list)) channels[channel] = list = new List<KeyValuePair<long, string>>();
                list.Add(new KeyValuePair<long, string>(tt, json));
                // Only the newest 100 messages per channel are kept, and only in memory; PubNub
                // keeps history by retention time, not by count.
                if (list.Count > 100) list.RemoveAt(0);
                var old = changed;
                changed = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                old.TrySetResult(true);
                return tt;
            }
        }

        /// <summary>Messages newer than timetoken on any of the channels, oldest first, and a task that completes at the next publish.</summary>
        public List<KeyValuePair<long, string>> MessagesAfter(IEnumerable<string> names, long timetoken, out Task next)
        {
            lock (Sync)
            {
                next = changed.Task;
                return names.Where(channels.ContainsKey).SelectMany(n => channels[n]).Where(m => m.Key > timetoken).OrderBy(m => m.Key).ToList();
            }
        }
    }

    public static class Geo
    {
        const string Base32 = "0123456789bcdefghjkmnpqrstuvwxyz";

        public static string Encode(double lat, double lon, int precision = 12)
        {
            double[] la = { -90, 90 }, lo = { -180, 180 };
            var s = new System.Text.StringBuilder();
            int bit = 0, ch = 0;
            bool even = true;
            while (s.Length < precision)
            {
                var r = even ? lo : la;
                double v = even ? lon : lat, mid = (r[0] + r[1]) / 2;
                ch <<= 1;
                if (v > mid) { ch |= 1; r[0] = mid; } else r[1] = mid;
                even = !even;
                if (++bit == 5) { s.Append(Base32[ch]); bit = 0; ch = 0; }
            }
            return s.ToString();
        }

        /// <summary>Centre of the cell, or null when the text is no geohash.</summary>
        public static double[] Decode(string geohash)
        {
            if (string.IsNullOrEmpty(geohash)) return null;
            double[] la = { -90, 90 }, lo = { -180, 180 };
            bool even = true;
            foreach (char c in geohash.ToLowerInvariant())
            {
                int v = Base32.IndexOf(c);
                if (v < 0) return null;
                for (int i = 4; i >= 0; i--)
                {
                    var r = even ? lo : la;
                    double mid = (r[0] + r[1]) / 2;
                    if (((v >> i) & 1) == 1) r[0] = mid; else r[1] = mid;
                    even = !even;
                }
            }
            return new[] { (la[0] + la[1]) / 2, (lo[0] + lo[1]) / 2 };
        }

        public static double Metres(double lat1, double lon1, double lat2, double lon2)
        {
            double rad = Math.PI / 180, dLat = (lat2 - lat1) * rad, dLon = (lon2 - lon1) * rad;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1 * rad) * Math.Cos(lat2 * rad) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        public static double Metres(string geohashA, string geohashB)
        {
            var a = Decode(geohashA);
            var b = Decode(geohashB);
            return a == null || b == null ? double.MaxValue : Metres(a[0], a[1], b[0], b[1]);
        }

        /// <summary>Google's encoded polyline algorithm (1e5 precision, zig-zag, 5-bit chunks + 63).</summary>
        public static string Polyline(IEnumerable<double[]> points)
        {
            var sb = new System.Text.StringBuilder();
            long prevLat = 0, prevLng = 0;
            foreach (var p in points)
            {
                long lat = (long)Math.Round(p[0] * 1e5), lng = (long)Math.Round(p[1] * 1e5);
                foreach (long d in new[] { lat - prevLat, lng - prevLng })
                {
                    long v = d < 0 ? ~(d << 1) : d << 1;
                    while (v >= 0x20) { sb.Append((char)((0x20 | (v & 0x1f)) + 63)); v >>= 5; }
                    sb.Append((char)(v + 63));
                }
                prevLat = lat;
                prevLng = lng;
            }
            return sb.ToString();
        }
    }
}
