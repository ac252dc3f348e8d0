// Replacement for the app's outside services (ride-share REST API, PubNub, UDP position server, Google Maps web APIs):
// `dotnet run --project stubs/Server` serves them on 127.0.0.1 (data/settings.json: url, udp_port).
using System;
using RideShare.Stubs.Server;

var server = ServerApp.Start();
Console.WriteLine($"Stand-in services on {server.Url} (API, /subscribe, /publish, /maps/api), UDP positions on 127.0.0.1:{server.UdpPort}");
server.WaitForShutdown();
server.Stop();
