// Replacement for the app's outside services: hosts the ride-share REST API, PubNub (subscribe/publish),
// the UDP position server and the Google Maps web APIs in one process on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace RideShare.Stubs.Server
{
    public class ServerApp
    {
        WebApplication app;
        UdpClient udp;
        internal Store Store;

        /// <summary>Base URL with the real port, without a trailing slash, e.g. http://127.0.0.1:5080.</summary>
        public string Url { get; private set; }
        public int UdpPort { get; private set; }

        /// <summary>Starts the HTTP services on url and the UDP position server on 127.0.0.1:udpPort (port 0 picks a free port
        /// for either); null takes data/settings.json (url, udp_port). dataDir defaults to the data folder beside the assembly.</summary>
        public static ServerApp Start(string url = null, int? udpPort = null, string dataDir = null)
        {
            var s = new ServerApp();
            s.Store = new Store(dataDir ?? Path.Combine(Path.GetDirectoryName(typeof(ServerApp).Assembly.Location), "data"));
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(url ?? s.Store.Settings.Url);
            s.app = builder.Build();
            s.app.Use((c, next) =>
            {
                // Staging base ".../staging/" and bases with or without a trailing slash: "/staging//area/x" -> "/area/x".
                var path = Regex.Replace(c.Request.Path.Value ?? "/", "/{2,}", "/");
                if (path == "/staging" || path.StartsWith("/staging/")) path = path.Substring(8);
                c.Request.Path = path.Length == 0 ? "/" : path;
                return next(c);
            });
            s.app.UseRouting();
            new Api(s.app, s.Store);
            new Maps(s.app, s.Store);
            s.MapPubnub();
            s.app.StartAsync().GetAwaiter().GetResult();
            s.Url = s.app.Urls.First().TrimEnd('/');
            // Seeded pictures (and image messages of the day) are paths on this server ("/pictures/..."), served below.
            foreach (var u in s.Store.Users)
            {
                if (u.PictureUrl?.StartsWith("/") == true) u.PictureUrl = s.Url + u.PictureUrl;
                if (u.CarPictureUrl?.StartsWith("/") == true) u.CarPictureUrl = s.Url + u.CarPictureUrl;
            }
            foreach (var m in s.Store.Areas.Select(a => a.Motd).Where(m => m?.Type == 2 && m.Content?.StartsWith("/") == true))
                m.Content = s.Url + m.Content;
            s.udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort ?? s.Store.Settings.UdpPort));
            s.UdpPort = ((IPEndPoint)s.udp.Client.LocalEndPoint).Port;
            _ = s.ReceivePositions();
            return s;
        }

        /// <summary>Blocks until the process is asked to stop (Ctrl+C, SIGTERM).</summary>
        public void WaitForShutdown() => app.WaitForShutdown();

        /// <summary>Stops the HTTP server and the UDP listener and frees both ports.</summary>
        public void Stop()
        {
            Store.Stopping.Cancel();
            udp?.Dispose();
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        // UDP position server: "{udp_hash}|{geohash}" sets the driver's position; during an accepted ride the
        // passenger gets {"status":"driver_position","geohash":...,"ride_hash":...}.
        async Task ReceivePositions()
        {
            while (!Store.Stopping.IsCancellationRequested)
            {
                UdpReceiveResult r;
                try { r = await udp.ReceiveAsync(Store.Stopping.Token); }
                catch (OperationCanceledException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { continue; }
                var parts = Encoding.UTF8.GetString(r.Buffer).Trim().Split('|');
                if (parts.Length != 2 || Geo.Decode(parts[1]) == null) continue;
                lock (Store.Sync)
                {
                    var driver = Store.Users.FirstOrDefault(u => u.UdpHash != null && u.UdpHash == parts[0]);
                    if (driver == null) continue;
                    driver.Position = parts[1].ToLowerInvariant();
                    driver.LastSeen = DateTime.UtcNow;
                    var ride = Store.Rides.LastOrDefault(x => x.Driver == driver && x.Engaged);
                    if (ride != null)
                        Store.Publish(ride.Passenger.Hash, new { status = "driver_position", geohash = driver.Position, ride_hash = ride.Hash });
                }
            }
        }

        // PubNub: the subset of its HTTP protocol the app's client uses (API.md section 2).
        // A 1x1 PNG stands for every profile and car picture.
        static readonly byte[] Picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        void MapPubnub()
        {
            app.MapGet("/pictures/{name}", c => { c.Response.ContentType = "image/png"; return c.Response.Body.WriteAsync(Picture).AsTask(); });
            app.MapGet("/subscribe/{sub}/{channel}/{callback}/{timetoken}", async c =>
            {
                var v = c.Request.RouteValues;
                if (!Store.Areas.Any(a => a.SubscribeKey == (string)v["sub"]))
                {
                    await Write(c, 400, "{\"status\":400,\"message\":\"Invalid Subscribe Key\",\"error\":true,\"service\":\"Access Manager\"}");
                    return;
                }
                long.TryParse((string)v["timetoken"], out long tt);
                if (tt == 0)
                {
                    await Write(c, 200, "[[],\"" + Store.Now() + "\"]");
                    return;
                }
                var channels = ((string)v["channel"]).Split(',');
                var deadline = DateTime.UtcNow.AddSeconds(Store.Settings.SubscribeTimeoutSeconds);
                using var cts = CancellationTokenSource.CreateLinkedTokenSource(c.RequestAborted, Store.Stopping.Token);
                while (true)
                {
                    var messages = Store.MessagesAfter(channels, tt, out Task next);
                    if (messages.Count > 0)
                    {
                        await Write(c, 200, "[[" + string.Join(",", messages.Select(m => m.Value)) + "],\"" + messages.Last().Key + "\"]");
                        return;
                    }
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || cts.IsCancellationRequested)
                    {
                        if (!c.RequestAborted.IsCancellationRequested) await Write(c, 200, "[[],\"" + tt + "\"]");
                        return;
                    }
                    await Task.WhenAny(next, Task.Delay(left, cts.Token));
                }
            });
            // /publish/{pub_key}/{sub_key}/0/{channel}/0/{url-encoded JSON}: the message is read from the raw target so an
            // encoded "/" inside it survives.
            app.MapGet("/publish/{pub}/{sub}/{sign}/{channel}/{callback}/{**message}", async c =>
            {
                var v = c.Request.RouteValues;
                var raw = c.Features.Get<IHttpRequestFeature>().RawTarget.Split('?')[0];
                var segments = raw.Split('/');
                var text = Uri.UnescapeDataString(string.Join("/", segments.Skip(Array.IndexOf(segments, "publish") + 6)));
                if (!Store.Areas.Any(a => a.SubscribeKey == (string)v["sub"]))
                {
                    await Write(c, 400, "[0,\"Invalid Subscribe Key\",\"" + Store.Now() + "\"]");
                    return;
                }
                try { JsonDocument.Parse(text).Dispose(); }
                catch (JsonException)
                {
                    await Write(c, 400, "[0,\"Invalid JSON\",\"" + Store.Now() + "\"]");
                    return;
                }
                await Write(c, 200, "[1,\"Sent\",\"" + Store.PublishJson((string)v["channel"], text) + "\"]");
            });
        }

        internal static Task Write(HttpContext c, int status, string json)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = "application/json; charset=utf-8";
            return c.Response.WriteAsync(json);
        }
    }
}
