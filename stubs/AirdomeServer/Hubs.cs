// Stand-in for the ASP.NET SignalR 2 endpoint of the airdome back end: protocol 2.1 over the
// server-sent events transport (negotiate, connect, reconnect, start, send, abort, ping) for the
// hubs SettingsHub, RestrictionsHub and RDevStateHub, whose connections join one group per airdome.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;

namespace AirdomeServer
{
    public static class Hubs
    {
        class Connection
        {
            public readonly Channel<string> Out = Channel.CreateBounded<string>(new BoundedChannelOptions(100) { FullMode = BoundedChannelFullMode.DropOldest });
            public readonly HashSet<string> Groups = new();
        }

        static readonly ConcurrentDictionary<string, Connection> connections = new();
        static readonly string[] hubNames = { "SettingsHub", "RestrictionsHub", "RDevStateHub" };
        static long messageId;

        public static void Map(WebApplication app)
        {
            app.MapGet("/signalr/negotiate", () =>
            {
                // The same GUID is used as both ConnectionToken and ConnectionId. In SignalR 2
                // they differ: the token is a protected value built from the connection id and the
                // user name.
                var token = Guid.NewGuid().ToString();
                connections[token] = new Connection();
                return Results.Json(new
                {
                    Url = "/signalr", ConnectionToken = token, ConnectionId = token, KeepAliveTimeout = 20.0, DisconnectTimeout = 30.0,
                    ConnectionTimeout = 110.0, TryWebSockets = false, ProtocolVersion = "2.1", TransportConnectTimeout = 5.0, LongPollDelay = 0.0
                });
            });
            app.MapGet("/signalr/connect", (HttpContext c) => Stream(c, true));
            // Reconnect ignores the messageId the client sends and only drains what is still in
            // the connection's queue, which holds at most 100 messages and drops the oldest first.
            // SignalR 2 instead resumes from that cursor.
            app.MapGet("/signalr/reconnect", (HttpContext c) => Stream(c, false));
            app.MapGet("/signalr/start", () => Results.Json(new { Response = "started" }));
            app.MapGet("/signalr/ping", () => Results.Json(new { Response = "pong" }));
            app.MapPost("/signalr/send", (Delegate)Invoke);
            app.MapPost("/signalr/abort", (HttpContext c) =>
            {
                if (connections.TryRemove(c.Request.Query["connectionToken"], out var conn)) conn.Out.Writer.TryComplete();
            });
        }

        /// <summary>Sends a client-method call to every connection of the airdome's group on that hub.</summary>
        public static void Send(int airdomeID, string hub, string method, params object[] args)
        {
            // The message id C is a plain running counter here, whereas SignalR 2 sends an opaque
            // cursor string.
            var message = JsonSerializer.Serialize(new { C = Interlocked.Increment(ref messageId).ToString(), M = new[] { new { H = hub, M = method, A = args } } });
            var count = 0;
            foreach (var conn in connections.Values)
                lock (conn.Groups)
                    if (conn.Groups.Contains(hub + "." + airdomeID) && conn.Out.Writer.TryWrite(message)) count++;
            Console.WriteLine($"{hub}.{method}({string.Join(", ", args)}) to airdome {airdomeID}: {count} connection(s)");
        }

        static async Task Stream(HttpContext c, bool connect)
        {
            if (!connections.TryGetValue(c.Request.Query["connectionToken"], out var conn))
            {
                c.Response.StatusCode = 400;
                return;
            }
            c.Response.ContentType = "text/event-stream";
            c.Response.Headers.CacheControl = "no-cache";
            async Task Write(string data)
            {
                await c.Response.WriteAsync("data: " + data + "\n\n");
                await c.Response.Body.FlushAsync();
            }
            try
            {
                await Write("initialized");
                if (connect) await Write(JsonSerializer.Serialize(new { C = Interlocked.Read(ref messageId).ToString(), S = 1, M = new object[0] }));
                while (true)
                {
                    // Keep-alive every 10 s (the negotiated timeout is 20 s).
                    using var wait = CancellationTokenSource.CreateLinkedTokenSource(c.RequestAborted);
                    wait.CancelAfter(10000);
                    try
                    {
                        if (!await conn.Out.Reader.WaitToReadAsync(wait.Token)) return;
                    }
                    catch (OperationCanceledException) when (!c.RequestAborted.IsCancellationRequested)
                    {
                        await Write("{}");
                        continue;
                    }
                    while (conn.Out.Reader.TryRead(out var message)) await Write(message);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>Hub method invocation: {"H":hub,"M":method,"A":[args],"I":id}, answered with {"I":id} or {"I":id,"E":error}.</summary>
        static async Task<IResult> Invoke(HttpContext c)
        {
            // The client posts "data=<json>" form-encoded, without a Content-Type header.
            var call = JsonNode.Parse(QueryHelpers.ParseQuery(await new StreamReader(c.Request.Body).ReadToEndAsync())["data"].ToString());
            var id = call["I"]?.ToString();
            var hub = hubNames.FirstOrDefault(h => h.Equals((string)call["H"], StringComparison.OrdinalIgnoreCase));
            var args = call["A"].AsArray();
            string error = null;
            if (!connections.TryGetValue(c.Request.Query["connectionToken"], out var conn) || hub == null)
                error = "Unknown connection or hub.";
            else
                lock (conn.Groups)
                    switch ((string)call["M"])
                    {
                        case "AddToGroup":
                            conn.Groups.Add(hub + "." + (int)args[0]);
                            break;
                        case "ChangeGroup":
                            conn.Groups.Remove(hub + "." + (int)args[1]);
                            conn.Groups.Add(hub + "." + (int)args[0]);
                            break;
                        default:
                            error = $"'{call["M"]}' method could not be resolved.";
                            break;
                    }
            return Results.Json(error == null ? new { I = id } : new { I = id, E = error } as object);
        }
    }
}
