// Replacement for the outside ride-share REST API (API.md section 1): users and tokens, areas, drivers, rides and
// their offers, payment cards, credit and vouchers. Ride events go out through the PubNub replacement's store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace RideShare.Stubs.Server
{
    class ApiError : Exception
    {
        public readonly int Status;
        public readonly string Code;
        public ApiError(int status, string code) { Status = status; Code = code; }
    }

    class Call
    {
        public HttpContext Http;
        public User User;
        public JsonObject Body;
        public string Route(string key) => Http.Request.RouteValues[key] as string;
        public string Str(string key) => Body[key] is JsonValue v ? v.ToString() : null;
        public double? Num(string key) =>
            double.TryParse(Str(key), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : null;
        public string Need(string key) => string.IsNullOrWhiteSpace(Str(key)) ? throw new ApiError(400, "ERR0002") : Str(key).Trim();
    }

    class Api
    {
        const string Ok = "\"OK\"";
        readonly Store S;

        public Api(WebApplication app, Store store)
        {
            S = store;
            void R(string verb, string pattern, Func<Call, object> handler, bool open = false) =>
                app.MapMethods(pattern, new[] { verb }, (RequestDelegate)(c => Handle(c, handler, open)));

            R("GET", "/area/{geohash}", WakeUp);
            R("POST", "/user/login", Login, open: true);
            R("POST", "/user", CreateUser, open: true);
            R("GET", "/user", c => new { first_name = c.User.FirstName, last_name = c.User.LastName, email = c.User.Email, phone = c.User.Phone });
            R("PUT", "/user", UpdateUser);
            R("GET", "/user/share_messages", ShareMessages);
            R("POST", "/driver/login", DriverLogin);
            R("POST", "/driver/logout", c => { c.User.Online = false; c.User.UdpHash = null; return Ok; });
            R("POST", "/driver/heartbeat/{udp}", Heartbeat);
            R("GET", "/driver/nearest/{geohash}", Nearest);
            R("POST", "/driver/apply", Apply);
            R("POST", "/driver/logs", c => { S.Logs.Add(c.Str("content") ?? ""); return Ok; });
            R("POST", "/driver/rate/{hash}", RatePassenger);
            R("POST", "/ride", RequestRide);
            R("GET", "/ride/status", RideStatus);
            R("POST", "/ride/{hash}/cancel", c => Cancel(c, false));
            R("POST", "/ride/{hash}/force_cancel", c => Cancel(c, true));
            R("POST", "/ride/{hash}/accept", Accept);
            R("POST", "/ride/{hash}/arrived", c => Advance(c, "arrived", "accepted"));
            R("POST", "/ride/{hash}/start", c => Advance(c, "started", "accepted", "arrived"));
            R("POST", "/ride/{hash}/finish", Finish);
            R("POST", "/ride/{hash}/donate", Donate);
            R("POST", "/ride/{hash}/ack/{kind}", Ack);
            R("GET", "/payment", ListCards);
            R("POST", "/payment", AddCard);
            R("PUT", "/payment/{hash}/default", MakeDefault);
            R("DELETE", "/payment/{hash}", RemoveCard);
            R("GET", "/voucher/{area}", c => new { voucher_credit = Math.Round(c.User.Credit, 2) });
            R("POST", "/voucher", AddVoucher);
        }

        async Task Handle(HttpContext http, Func<Call, object> handler, bool open)
        {
            string body = await new StreamReader(http.Request.Body).ReadToEndAsync();
            int status = 200;
            object result;
            try
            {
                CheckVersion(http);
                JsonObject json;
                try { json = string.IsNullOrWhiteSpace(body) ? null : JsonNode.Parse(body) as JsonObject; }
                catch (JsonException) { throw new ApiError(400, "ERR0001"); }
                lock (S.Sync)
                {
                    var auth = http.Request.Headers.Authorization.ToString();
                    auth = auth.StartsWith("Token ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(6).Trim() : auth.Trim();
                    S.Tokens.TryGetValue(auth, out User user);
                    if (user == null && !open) throw new ApiError(401, "ERR0013");
                    result = handler(new Call { Http = http, User = user, Body = json ?? new JsonObject() });
                }
            }
            catch (ApiError e)
            {
                status = e.Status;
                result = new Dictionary<string, string> { ["error_code"] = e.Code };
            }
            await ServerApp.Write(http, status, result as string ?? JsonSerializer.Serialize(result, Store.Json));
        }

        /// <summary>Version from a User-Agent like "A-2.1 (Stand-in device; en_US)"; null when it has none.</summary>
        Version AppVersion(HttpContext http)
        {
            var m = Regex.Match(http.Request.Headers.UserAgent.ToString(), @"^(?:A-)?(\d+(?:\.\d+)*)");
            return m.Success ? ParseVersion(m.Groups[1].Value) : null;
        }

        Version ParseVersion(string v) => Version.TryParse(v.Contains('.') ? v : v + ".0", out var r) ? r : null;

        void CheckVersion(HttpContext http)
        {
            var v = AppVersion(http);
            if (v != null && v < ParseVersion(S.Settings.MinAppVersion))
                throw new ApiError(426, JsonSerializer.Serialize(new { current_version = S.Settings.MinAppVersion, upgrade_url = S.Settings.UpgradeUrl }));
        }

        string Money(double d) => Math.Round(d, 2).ToString("0.##", CultureInfo.InvariantCulture);

        double Stars(User u) => Math.Round(u.Rating, 1);
        // The driver app reads a passenger's rating on the 0-10 scale (it halves it for its stars).
        double Tens(User u) => Math.Round(u.Rating * 2, 1);

        Area AreaOf(string geohash) => S.AreaAt(geohash) ?? throw new ApiError(404, "ERR0036");

        // ---- area and users ----

        object WakeUp(Call c)
        {
            var area = AreaOf(c.Route("geohash"));
            var u = c.User;
            u.AreaCode = area.Code;
            var v = AppVersion(c.Http);
            var info = new Dictionary<string, object>
            {
                ["subscribe_key"] = area.SubscribeKey, ["geocoder"] = area.Geocoder, ["geocoder_config"] = area.GeocoderConfig,
                ["area_name"] = area.Name, ["area_code"] = area.Code, ["referral_code"] = u.ReferralCode,
                ["has_update"] = v != null && v < ParseVersion(S.Settings.LatestAppVersion), ["upgrade_url"] = S.Settings.UpgradeUrl,
                ["motd"] = area.Motd,
                ["area_user_support_phone"] = area.UserSupportPhone, ["area_user_support_email"] = area.UserSupportEmail,
                ["area_driver_support_phone"] = area.DriverSupportPhone, ["area_driver_support_email"] = area.DriverSupportEmail,
                ["area_cancellation_fee"] = area.CancellationFee,
                ["area_referral_campaign_amount"] = Money(area.ReferralAmount), ["area_reward_campaign_amount"] = Money(area.RewardAmount),
            };
            var pending = S.Rides.Where(r => r.Passenger == u && r.Status == "finished" && !r.Donated).Select(r => new
            {
                ride_hash = r.Hash, driver_name = r.Driver.Name, driver_picture_url = r.Driver.PictureUrl,
                driver_rating = Stars(r.Driver), suggested_donation = r.SuggestedDonation,
            }).ToList();
            if (pending.Count > 0) info["pending_donations"] = pending;
            var ride = S.Rides.LastOrDefault(r => r.Passenger == u && r.Engaged);
            string role = "passenger";
            if (ride == null)
            {
                ride = S.Rides.LastOrDefault(r => r.Driver == u && r.Engaged);
                role = "driver";
            }
            if (ride != null)
            {
                info["ride_role"] = role;
                info["ride_hash"] = ride.Hash;
                info["ride_status"] = ride.Status;
                info["request_position"] = ride.Position;
                info["request_address"] = ride.Address;
                info["driver_name"] = ride.Driver.Name;
                info["driver_phone"] = ride.Driver.Phone;
                info["driver_picture_url"] = ride.Driver.PictureUrl;
                info["car_picture_url"] = ride.Driver.CarPictureUrl;
                info["driver_rating"] = Stars(ride.Driver);
                info["passenger_name"] = ride.Passenger.Name;
                info["passenger_phone"] = ride.Passenger.Phone;
                info["passenger_picture_url"] = ride.Passenger.PictureUrl;
                info["passenger_rating"] = Tens(ride.Passenger);
            }
            return info.Where(kv => kv.Value != null).ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        string NewToken(User u)
        {
            var token = Store.NewHash(20);
            S.Tokens[token] = u;
            return token;
        }

        object Login(Call c)
        {
            var id = c.Need("facebook_id");
            var u = S.Users.FirstOrDefault(x => x.FacebookId == id) ?? throw new ApiError(404, "ERR0010");
            return new { channel_hash = u.Hash, token = NewToken(u) };
        }

        string CheckPhone(string phone) =>
            Regex.IsMatch(phone, @"^\+?[0-9 ()\-]{8,20}$") && phone.Count(char.IsDigit) >= 8 ? phone : throw new ApiError(400, "ERR0051");

        object CreateUser(Call c)
        {
            var u = new User
            {
                FirstName = c.Need("first_name"), LastName = c.Need("last_name"), Email = c.Need("email"),
                Phone = CheckPhone(c.Need("phone")), FacebookId = c.Need("facebook_id"), Locale = c.Str("preferred_locale"),
                Hash = Store.NewHash(),
            };
            if (S.Users.Any(x => x.FacebookId == u.FacebookId)) throw new ApiError(400, "ERR0004");
            var stem = new string((u.FirstName + u.LastName).Where(char.IsLetter).Take(5).ToArray()).ToUpperInvariant();
            do u.ReferralCode = stem + Random.Shared.Next(10, 100); while (S.Users.Any(x => x.ReferralCode == u.ReferralCode));
            S.Users.Add(u);
            return new { hash = u.Hash, token = NewToken(u) };
        }

        object UpdateUser(Call c)
        {
            if (!string.IsNullOrWhiteSpace(c.Str("phone"))) c.User.Phone = CheckPhone(c.Str("phone").Trim());
            if (!string.IsNullOrWhiteSpace(c.Str("email"))) c.User.Email = c.Str("email").Trim();
            return Ok;
        }

        object ShareMessages(Call c)
        {
            var area = S.Areas.FirstOrDefault(a => a.Code == c.User.AreaCode) ?? S.Areas[0];
            string code = c.User.ReferralCode, amount = "$" + Money(area.ReferralAmount);
            return new
            {
                facebook = $"I ride with CyveTix in {area.Name}. Use my code {code} and get {amount} off your first ride!",
                email = $"Hi,\n\nI've been using CyveTix to get around {area.Name}. Sign up with my code {code} and your first ride gets {amount} off.\n\n{S.Settings.UpgradeUrl}",
                sms = $"Get {amount} off your first CyveTix ride with my code {code}: {S.Settings.UpgradeUrl}",
                twitter = $"Getting around {area.Name} with CyveTix - use code {code} for {amount} off your first ride",
            };
        }

        // ---- drivers ----

        object DriverLogin(Call c)
        {
            var u = c.User;
            if (!u.IsDriver) throw new ApiError(400, "ERR0015");
            u.DriverChannelHash ??= Store.NewHash();
            u.UdpHash = Store.NewHash(8);
            u.Online = true;
            u.LastSeen = DateTime.UtcNow;
            return new { udp_hash = u.UdpHash, driver_channel_hash = u.DriverChannelHash };
        }

        object Heartbeat(Call c)
        {
            if (c.User.UdpHash == null || c.User.UdpHash != c.Route("udp")) throw new ApiError(400, "ERR0020");
            c.User.LastSeen = DateTime.UtcNow;
            return Ok;
        }

        /// <summary>Drivers that can take a ride at the point: logged in, position known in the same area, no ride and no open offer.</summary>
        List<User> Available(string geohash, User except)
        {
            var area = AreaOf(geohash);
            return S.Users.Where(d => d.IsDriver && d.Online && d.Position != null && d != except && S.AreaAt(d.Position) == area
                    && !S.Rides.Any(r => r.Driver == d && r.Engaged || r.OfferedTo == d && r.Status == "requested"))
                .OrderBy(d => Geo.Metres(d.Position, geohash)).ToList();
        }

        object Nearest(Call c) => Available(c.Route("geohash"), c.User).Take(10).Select(d => new { geohash = d.Position }).ToList();

        object Apply(Call c)
        {
            S.Applications.Add(new { user = c.User.Hash, car_info = c.Need("car_info"), driver_info = c.Need("driver_info"), howdidyouhear = c.Str("howdidyouhear"), city = c.Str("city") });
            c.User.IsDriver = true;
            c.User.DriverChannelHash ??= Store.NewHash();
            return Ok;
        }

        int Rating(Call c)
        {
            var r = c.Num("rating");
            return r == null || r < 0 || r > 10 || r != Math.Floor(r.Value) ? throw new ApiError(400, "ERR0021") : (int)r.Value;
        }

        object RatePassenger(Call c)
        {
            var ride = FindRide(c);
            if (ride.Driver != c.User) throw new ApiError(400, "ERR0020");
            ride.PassengerRatingGiven = Rating(c);
            ride.Passenger.AddRating(ride.PassengerRatingGiven.Value);
            return Ok;
        }

        // ---- rides ----

        Ride FindRide(Call c) => S.Rides.FirstOrDefault(r => r.Hash == c.Route("hash")) ?? throw new ApiError(404, "ERR0016");

        object RequestRide(Call c)
        {
            var u = c.User;
            var position = (c.Str("position") ?? "").Trim().ToLowerInvariant();
            if (Geo.Decode(position) == null) throw new ApiError(400, "ERR0014");
            var area = AreaOf(position);
            if (u.Cards.Count == 0) throw new ApiError(400, "ERR0011");
            if (S.Rides.Any(r => (r.Passenger == u || r.Driver == u) && r.Active)) throw new ApiError(400, "ERR0034");
            if (Available(position, u).Count == 0) throw new ApiError(400, "ERR0012");
            var ride = new Ride
            {
                Hash = Store.NewHash(), AreaCode = area.Code, Position = position, Address = c.Str("address") ?? "",
                Status = "requested", Passenger = u, CreatedAt = DateTime.UtcNow,
            };
            S.Rides.Add(ride);
            OfferNext(ride);
            return new { hash = ride.Hash, area = area.Code };
        }

        /// <summary>Offers the ride to the nearest available driver not tried yet; after the offer timeout the next one;
        /// with none left the passenger gets "no_drivers_found".</summary>
        void OfferNext(Ride ride)
        {
            var driver = Available(ride.Position, ride.Passenger).FirstOrDefault(d => !ride.Tried.Contains(d));
            int seq = ++ride.OfferSeq;
            ride.OfferedTo = driver;
            if (driver == null)
            {
                ride.Status = "no_drivers_found";
                S.Publish(ride.Passenger.Hash, new { status = "no_drivers_found", ride_hash = ride.Hash });
                return;
            }
            ride.Tried.Add(driver);
            var timeout = TimeSpan.FromSeconds(S.Settings.OfferTimeoutSeconds);
            ride.OfferDeadline = DateTime.UtcNow + timeout;
            var p = ride.Passenger;
            S.Publish(driver.DriverChannelHash, new
            {
                status = "offered", ride_hash = ride.Hash, offer_location = ride.Position, offer_address = ride.Address,
                passenger_name = p.Name, passenger_phone = p.Phone, passenger_picture_url = p.PictureUrl, passenger_rating = Tens(p),
            });
            Task.Delay(timeout, S.Stopping.Token).ContinueWith(t =>
            {
                if (t.IsCanceled) return;
                lock (S.Sync)
                    if (ride.Status == "requested" && ride.OfferSeq == seq) OfferNext(ride);
            });
        }

        object RideStatus(Call c)
        {
            var r = S.Rides.LastOrDefault(x => (x.Passenger == c.User || x.Driver == c.User) && x.Active) ?? throw new ApiError(404, "ERR0038");
            User d = r.Driver, p = r.Passenger;
            return new
            {
                hash = r.Hash, status = r.Status, request_position = r.Position, request_address = r.Address,
                driver_name = d?.Name, driver_phone = d?.Phone, driver_picture_url = d?.PictureUrl,
                driver_rating = d == null ? null : Stars(d).ToString(CultureInfo.InvariantCulture),
                car_picture_url = d?.CarPictureUrl, car_make = d?.CarMake, car_model = d?.CarModel, car_color = d?.CarColor,
                passenger_name = p.Name, passenger_phone = p.Phone, passenger_picture_url = p.PictureUrl,
                passenger_rating = Tens(p).ToString(CultureInfo.InvariantCulture),
            };
        }

        object Cancel(Call c, bool force)
        {
            var r = FindRide(c);
            var u = c.User;
            bool passenger = r.Passenger == u;
            if (!passenger && r.Driver != u) throw new ApiError(400, force ? "ERR0037" : "ERR0019");
            if (force && !passenger) throw new ApiError(400, "ERR0037");
            if (r.Status == "canceled") throw new ApiError(400, "ERR0039");
            if (!r.Active && r.Status != "no_drivers_found") throw new ApiError(400, "ERR0033");
            if (passenger && !force && r.Engaged && DateTime.UtcNow - r.AcceptedAt > TimeSpan.FromMinutes(S.Settings.FreeCancelMinutes))
                throw new ApiError(402, "ERR0033");
            if (force)
            {
                var area = S.Areas.FirstOrDefault(a => a.Code == r.AreaCode);
                r.CancellationFee = area?.CancellationFee ?? 0;
                r.PaidCard = (u.Cards.FirstOrDefault(x => x.IsDefault) ?? u.Cards.FirstOrDefault())?.Hash;
            }
            var other = passenger ? r.Driver ?? (r.Status == "requested" ? r.OfferedTo : null) : r.Passenger;
            bool wasActive = r.Active;
            r.Status = "canceled";
            r.OfferedTo = null;
            r.OfferSeq++;
            if (other != null && wasActive)
                S.Publish(passenger ? other.DriverChannelHash : other.Hash, new { status = "canceled", ride_hash = r.Hash });
            return Ok;
        }

        object Accept(Call c)
        {
            var r = FindRide(c);
            var d = c.User;
            if (r.Status != "requested" || r.OfferedTo != d || DateTime.UtcNow > r.OfferDeadline) throw new ApiError(400, "ERR0028");
            r.Status = "accepted";
            r.Driver = d;
            r.OfferedTo = null;
            r.OfferSeq++;
            r.AcceptedAt = DateTime.UtcNow;
            S.Publish(r.Passenger.Hash, new
            {
                status = "accepted", ride_hash = r.Hash, driver_name = d.Name, driver_phone = d.Phone,
                driver_picture_url = d.PictureUrl, car_picture_url = d.CarPictureUrl, driver_rating = Stars(d),
            });
            if (d.Position != null)
                S.Publish(r.Passenger.Hash, new { status = "driver_position", geohash = d.Position, ride_hash = r.Hash });
            return Ok;
        }

        Ride DriversRide(Call c)
        {
            var r = FindRide(c);
            return r.Driver == c.User ? r : throw new ApiError(400, "ERR0020");
        }

        object Advance(Call c, string to, params string[] from)
        {
            var r = DriversRide(c);
            if (!from.Contains(r.Status)) throw new ApiError(400, "ERR0033");
            r.Status = to;
            S.Publish(r.Passenger.Hash, new { status = to, ride_hash = r.Hash });
            return Ok;
        }

        object Finish(Call c)
        {
            var r = DriversRide(c);
            if (r.Status != "started") throw new ApiError(400, "ERR0033");
            double toll = c.Num("toll_amount") ?? 0;
            if (toll < 0) throw new ApiError(400, "ERR0054");
            // Track: base36 unix seconds -> geohash; length by haversine between consecutive points in time order.
            var points = (c.Body["track_json"] as JsonObject ?? new JsonObject())
                .Select(kv => new { t = Base36(kv.Key), p = Geo.Decode(kv.Value?.ToString()) })
                .Where(x => x.t >= 0 && x.p != null).OrderBy(x => x.t).ToList();
            double metres = 0;
            for (int i = 1; i < points.Count; i++) metres += Geo.Metres(points[i - 1].p[0], points[i - 1].p[1], points[i].p[0], points[i].p[1]);
            double minutes = points.Count > 1 ? (points.Last().t - points[0].t) / 60.0 : 0;
            var s = S.Settings;
            r.Toll = toll;
            r.SuggestedDonation = Math.Round(s.DonationBase + s.DonationPerKm * metres / 1000 + s.DonationPerMinute * minutes + toll, MidpointRounding.AwayFromZero);
            r.Status = "finished";
            S.Publish(r.Passenger.Hash, new { status = "finished", ride_hash = r.Hash, suggested_donation = r.SuggestedDonation, voucher_credit = Math.Round(r.Passenger.Credit, 2) });
            return Ok;
        }

        long Base36(string s)
        {
            long v = 0;
            foreach (char ch in s.ToLowerInvariant())
            {
                int d = "0123456789abcdefghijklmnopqrstuvwxyz".IndexOf(ch);
                if (d < 0) return -1;
                v = v * 36 + d;
            }
            return s.Length == 0 ? -1 : v;
        }

        object Donate(Call c)
        {
            var r = FindRide(c);
            var u = c.User;
            if (r.Passenger != u) throw new ApiError(400, "ERR0037");
            if (r.Status != "finished" || r.Donated) throw new ApiError(400, "ERR0033");
            double amount = c.Num("amount") ?? 0;
            if (amount < 0) throw new ApiError(400, "ERR0029");
            int rating = Rating(c);
            bool useCredit = c.Body["use_credit"] is JsonValue v && v.TryGetValue(out bool b) && b;
            double fromCredit = useCredit ? Math.Min(u.Credit, amount) : 0;
            var card = u.Cards.FirstOrDefault(x => x.Hash == c.Str("card"));
            if (card == null && amount - fromCredit > 0) throw new ApiError(400, "ERR0018");
            u.Credit -= fromCredit;
            r.Donation = amount;
            r.PaidByCredit = fromCredit;
            r.PaidCard = card?.Hash;
            r.DriverRatingGiven = rating;
            r.Driver.AddRating(rating);
            r.Donated = true;
            return Ok;
        }

        object Ack(Call c)
        {
            var r = FindRide(c);
            var kind = c.Route("kind");
            if (!new[] { "offer", "canceled", "driver_details", "arrived", "donation" }.Contains(kind)) throw new ApiError(400, "ERR0004");
            if (r.Passenger != c.User && r.Driver != c.User && !r.Tried.Contains(c.User)) throw new ApiError(400, "ERR0019");
            r.Acks.Add(kind);
            return Ok;
        }

        // ---- payment ----

        object ListCards(Call c) => new
        {
            credit_cards = c.User.Cards.Select(x => new
            {
                masked_number = "**** **** **** " + x.Number.Substring(x.Number.Length - 4), holder_name = x.Name,
                expiration_date = x.Expiration, hash = x.Hash, label = x.Label, brand = x.Brand, is_default = x.IsDefault,
            }).ToList(),
            voucher_credit = Money(c.User.Credit),
            single_ride_credit = c.User.SingleRideCredit.ToString(CultureInfo.InvariantCulture),
        };

        string Brand(string n) =>
            Regex.IsMatch(n, "^4") ? "visa"
            : Regex.IsMatch(n, "^(5[1-5]|2(2[2-9]|[3-6][0-9]|7[01]|720))") ? "mastercard"
            : Regex.IsMatch(n, "^3[47]") ? "amex"
            : Regex.IsMatch(n, "^3(0[0-5]|[68])") ? "diners"
            : Regex.IsMatch(n, "^(6011|65|64[4-9])") ? "discover"
            : Regex.IsMatch(n, "^35") ? "jcb" : null;

        bool Luhn(string n)
        {
            int sum = 0;
            for (int i = 0; i < n.Length; i++)
            {
                int d = n[n.Length - 1 - i] - '0';
                if (i % 2 == 1) d = d * 2 > 9 ? d * 2 - 9 : d * 2;
                sum += d;
            }
            return sum % 10 == 0;
        }

        object AddCard(Call c)
        {
            var number = Regex.Replace(c.Need("number"), @"[\s-]", "");
            string name = c.Need("name"), cvv = c.Need("cvv"), expiration = (c.Str("expiration") ?? "").Trim();
            if (!Regex.IsMatch(number, @"^\d{12,19}$") || !Luhn(number)) throw new ApiError(400, "ERR0022");
            var m = Regex.Match(expiration, @"^(0[1-9]|1[0-2])/(\d{2})$");
            if (!m.Success) throw new ApiError(400, "ERR0023");
            if (new DateTime(2000 + int.Parse(m.Groups[2].Value), int.Parse(m.Groups[1].Value), 1).AddMonths(1) <= DateTime.UtcNow.Date)
                throw new ApiError(400, "ERR0024");
            var brand = Brand(number) ?? throw new ApiError(400, "ERR0025");
            c.User.Cards.Add(new Card
            {
                Hash = Store.NewHash(8), Number = number, Name = name, Cvv = cvv, Label = c.Str("label"), Expiration = expiration,
                Brand = brand, IsDefault = c.User.Cards.Count == 0,
            });
            return Ok;
        }

        Card FindCard(Call c) => c.User.Cards.FirstOrDefault(x => x.Hash == c.Route("hash")) ?? throw new ApiError(404, "ERR0018");

        object MakeDefault(Call c)
        {
            var card = FindCard(c);
            c.User.Cards.ForEach(x => x.IsDefault = x == card);
            return Ok;
        }

        object RemoveCard(Call c)
        {
            var card = FindCard(c);
            c.User.Cards.Remove(card);
            if (card.IsDefault && c.User.Cards.Count > 0) c.User.Cards[0].IsDefault = true;
            return Ok;
        }

        // ---- vouchers; another user's referral code counts as a voucher of the area's referral amount ----

        object AddVoucher(Call c)
        {
            var u = c.User;
            var code = c.Need("voucher_code").ToUpperInvariant();
            var area = S.Areas.FirstOrDefault(a => a.Code == c.Str("area_code"));
            var v = S.Vouchers.FirstOrDefault(x => x.Code.ToUpperInvariant() == code);
            var referrer = S.Users.FirstOrDefault(x => x.ReferralCode?.ToUpperInvariant() == code);
            if (v == null && referrer == null) throw new ApiError(400, "ERR0030");
            if (v != null && v.ExpireAt < DateTime.UtcNow) throw new ApiError(400, "ERR0031");
            if (u.Vouchers.Contains(code) || referrer != null && u.Vouchers.Any(x => S.Users.Any(o => o.ReferralCode?.ToUpperInvariant() == x)))
                throw new ApiError(400, "ERR0032");
            if (v != null ? v.AreaCode != c.Str("area_code") : area == null || referrer == u) throw new ApiError(400, "ERR0052");
            double amount = v?.Amount ?? area.ReferralAmount;
            u.Vouchers.Add(code);
            u.Credit += amount;
            if (referrer != null) referrer.Credit += area.RewardAmount;
            return new
            {
                hash = v?.Hash ?? referrer.Hash, code = v?.Code ?? referrer.ReferralCode, amount,
                expire_at = v?.ExpireAt ?? DateTime.UtcNow.Date.AddYears(1), can_use = true,
            };
        }
    }
}
