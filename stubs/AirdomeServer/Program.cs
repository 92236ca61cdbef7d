// Stand-in for the airdome back end (REST service and SignalR 2 endpoint) that the airdome app talks
// to. It commands no airdome: the airdomes are in-memory records seeded from seed.json, and their
// link to the back end is set by commands on standard input (alive / plc / silent <id>), a setting
// changed at the airdome by set <id> <setting> <value>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace AirdomeServer
{
    public static class Program
    {
        static Seed seed;
        static readonly Dictionary<string, (User User, DateTime Expires)> tokens = new();
        static readonly Dictionary<string, string> notificationGuids = new();
        public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { PropertyNamingPolicy = null, IncludeFields = true };

        public static async Task Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (builder.Configuration["urls"] == null) builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o => { o.SerializerOptions.PropertyNamingPolicy = null; o.SerializerOptions.IncludeFields = true; });
            seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json")), Json);
            foreach (var d in seed.Airdomes) d.Status.Timestamp = d.Settings.Timestamp = DateTime.UtcNow;

            var app = builder.Build();
            app.MapGet("/api/signal", (HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}");
            app.MapGet("/PrivacyPolicy.html", () => Results.Content(seed.PrivacyPolicy, "text/html"));
            app.MapPost("/token", (Delegate)Token);
            MapApi(app.MapGroup("/api").AddEndpointFilter(async (ctx, next) =>
            {
                var header = ctx.HttpContext.Request.Headers.Authorization.ToString();
                lock (tokens)
                {
                    if (!header.StartsWith("Bearer ") || !tokens.TryGetValue(header[7..], out var t) || t.Expires < DateTime.UtcNow) return Results.StatusCode(401);
                    ctx.HttpContext.Items["user"] = t.User;
                }
                return await next(ctx);
            }));
            Hubs.Map(app);

            await app.StartAsync();
            Console.WriteLine("Listening on " + string.Join(" ", app.Urls));
            _ = Task.Run(async () => { while (true) { await Task.Delay(seed.HeartbeatSeconds * 1000); foreach (var d in seed.Airdomes) Beat(d); } });
            new Thread(() => { string line; while ((line = Console.ReadLine()) != null) Command(line); }) { IsBackground = true }.Start();
            await app.WaitForShutdownAsync();
        }

        static async Task<IResult> Token(HttpContext c)
        {
            var form = await c.Request.ReadFormAsync();
            if (form["grant_type"] != "password") return Results.Json(new { error = "unsupported_grant_type" }, statusCode: 400);
            var user = seed.Users.FirstOrDefault(u => u.UserName == form["username"] && u.Password == form["password"]);
            if (user == null) return Results.Json(new { error = "invalid_grant", error_description = "The user name or password is incorrect." }, statusCode: 400);
            var token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            lock (tokens) tokens[token] = (user, DateTime.UtcNow.AddSeconds(seed.TokenLifetimeSeconds));
            return Results.Json(new { access_token = token, token_type = "bearer", expires_in = seed.TokenLifetimeSeconds });
        }

        static void MapApi(RouteGroupBuilder api)
        {
            api.MapPost("/CheckAccess", () => Results.Ok());
            api.MapPost("/NotificationGuid", (JsonElement b, HttpContext c) =>
            {
                lock (notificationGuids) notificationGuids[b.GetProperty("NotificationGuid").GetString()] = User(c).UserName;
                Console.WriteLine($"notification guid {b.GetProperty("NotificationGuid")} ({b.GetProperty("DeviceOs")}) registered for {User(c).UserName}");
            });
            api.MapPost("/DeleteToken", (JsonElement b) =>
            {
                lock (notificationGuids) notificationGuids.Remove(b.GetProperty("token").GetString());
                Console.WriteLine($"notification guid {b.GetProperty("token")} deleted");
            });
            api.MapPost("/AirdomeListItem", (HttpContext c) => seed.Airdomes.Where(d => User(c).Airdomes.Contains(d.ID)).Select(d => new
            {
                d.ID, d.Name, d.SynoLintate, RealLastContactTimeStamp = d.LastContact, NotificationsCount = d.Notifications.Count, d.HasHeating
            }));
            api.MapPost("/Status", (Req r, HttpContext c) => With(c, r.airdomeID, d => Results.Json(StatusOf(d))));
            api.MapPost("/ForceStatus", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
            {
                // A fresh reading needs an answer from the airdome's controller.
                if (d.State == "PlcUnavailable") return Results.StatusCode(417);
                if (d.State == "Silent") return Results.StatusCode(503);
                d.Status.Timestamp = d.LastContact = DateTime.UtcNow;
                return Results.Json(StatusOf(d));
            }));
            api.MapPost("/Notification", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
                Results.Json(d.Notifications.OrderByDescending(n => n.Occured).Skip(r.skip).Take(r.count))));
            api.MapPost("/GetSettings", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
            {
                d.Settings.SynoLintate = d.SynoLintate;
                d.Settings.IsAvailable = d.IsAvailable;
                return Results.Json(d.Settings);
            }));
            api.MapPost("/PostSettings", (SettingsWithRestrictions p, HttpContext c) => With(c, p.AirdomeID, d =>
            {
                var s = d.Settings;
                static bool In(double v, double? min, double? max) => !(v < min) && !(v > max);
                if (!In(p.PressureNormal, s.NormalPressureMin, s.NormalPressureMax) || !In(p.PressureMax, s.MaxPressureMin, s.MaxPressureMax)
                    || d.HasHeating && (!In(p.TemperatureComfort, s.NormalTemperatureMin, s.NormalTemperatureMax) || !In(p.TemperatureCutback, s.CutbackTemperatureMin, s.CutbackTemperatureMax)))
                    return Results.BadRequest();
                var user = User(c);
                Request(d, () =>
                {
                    s.PressureNormal = p.PressureNormal; s.PressureMax = p.PressureMax; s.PressureMode = p.PressureMode;
                    s.PanelTemperatureMode = p.PanelTemperatureMode; s.Timestamp = p.Timestamp; s.UserID = user.ID;
                    if (d.HasHeating) { s.TemperatureComfort = p.TemperatureComfort; s.TemperatureCutback = p.TemperatureCutback; s.TemperatureMode = p.TemperatureMode; }
                }, true);
                return Results.Ok();
            }));
            api.MapPost("/Chart", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
            {
                if (r.Start > r.End) return Results.BadRequest();
                var fields = r.ChartData switch { 0 => new[] { "TemperatureOutside", "TemperatureInside", "TemperatureInput" }, 1 => new[] { "Pressure" }, 2 => new[] { "Height" }, _ => new[] { "WindSpeed" } };
                // Hourly points, thinned to at most 500 so that the answer stays small.
                var step = TimeSpan.FromHours(Math.Max(1, Math.Ceiling((r.End - r.Start).TotalHours / 500)));
                var items = new List<Dictionary<string, object>>();
                for (var t = new DateTime(r.Start.Ticks - r.Start.Ticks % TimeSpan.TicksPerHour, DateTimeKind.Utc); t <= r.End; t += step)
                {
                    if (t < r.Start) continue;
                    var item = new Dictionary<string, object> { ["TickTime"] = t };
                    foreach (var f in fields) if (d.Series.TryGetValue(f, out var v)) item[f] = v[t.Hour * v.Length / 24];
                    items.Add(item);
                }
                return Results.Json(items);
            }));
            api.MapPost("/GetLights", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
                Results.Json(new { d.Lights, d.IsAvailable, d.SynoLintate })));
            api.MapPost("/PostLights", (List<Light> lights, HttpContext c) =>
            {
                var d = seed.Airdomes.FirstOrDefault(a => User(c).Airdomes.Contains(a.ID) && lights.All(l => a.Lights.Any(x => x.ID == l.ID)));
                if (d == null || lights.Count == 0) return Results.NotFound();
                Request(d, () => { foreach (var l in lights) d.Lights.First(x => x.ID == l.ID).State = l.State; }, false);
                return Results.Ok();
            });
            api.MapPost("/ConsumptionOverview", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
            {
                double Total(string kind) => Enumerable.Range(1, 365).Sum(i => Daily(d, kind, DateTime.UtcNow.Date.AddDays(-i)));
                return Results.Json(new
                {
                    GasOverview = new { TotalForPast365Days = Total("Gas") },
                    ElectricityOverview = new { TotalForPast365Days = Total("Electricity") },
                    IsConsumptionEnabled = d.ConsumptionEnabled
                });
            }));
            api.MapPost("/ConsumptionChart", (Req r, HttpContext c) => With(c, r.airdomeID, d =>
            {
                if (r.from > r.to) return Results.BadRequest();
                var kind = r.type == 0 ? "Electricity" : "Gas";
                var items = new List<object>();
                for (var t = r.from.Date == r.from ? r.from : r.from.Date.AddDays(1); t <= r.to; t = t.AddDays(1))
                    items.Add(new { TickTime = DateTime.SpecifyKind(t, DateTimeKind.Utc), Value = Daily(d, kind, t) });
                return Results.Json(items);
            }));
        }

        static User User(HttpContext c) => (User)c.Items["user"];

        static IResult With(HttpContext c, int airdomeID, Func<Airdome, IResult> answer)
        {
            var d = seed.Airdomes.FirstOrDefault(a => a.ID == airdomeID && User(c).Airdomes.Contains(a.ID));
            if (d == null) return Results.NotFound();
            lock (d) return answer(d);
        }

        static Status StatusOf(Airdome d)
        {
            d.Status.AirdomeID = d.ID;
            d.Status.SynoLintate = d.SynoLintate;
            return d.Status;
        }

        static double Daily(Airdome d, string kind, DateTime day) =>
            d.ConsumptionEnabled && d.Consumption.TryGetValue(kind, out var v) ? v[(int)day.DayOfWeek % v.Length] : 0;

        /// <summary>
        /// Passes a settings or lights request to the airdome: the app is told at once that a request
        /// is running, and a second later how it ended. Only an airdome in contact carries it out.
        /// </summary>
        static void Request(Airdome d, Action apply, bool settings)
        {
            d.Pending = true;
            Hubs.Send(d.ID, "SettingsHub", "NewRequest");
            _ = Task.Delay(1000).ContinueWith(_ =>
            {
                lock (d)
                {
                    d.Pending = false;
                    if (d.State == "Silent") { Hubs.Send(d.ID, "SettingsHub", "RequestDied"); return; }
                    var done = d.State == "Alive";
                    if (done) { apply(); d.LastContact = DateTime.UtcNow; }
                    Hubs.Send(d.ID, "SettingsHub", "RequestDone", done);
                    if (done && settings) Hubs.Send(d.ID, "SettingsHub", "SettingsChanged");
                }
            });
        }

        /// <summary>The airdome's heartbeat, passed on to the apps watching it.</summary>
        static void Beat(Airdome d)
        {
            if (d.State == "Silent") return;
            d.LastContact = DateTime.UtcNow;
            Hubs.Send(d.ID, "RDevStateHub", d.State == "Alive" ? "Alive" : "PlcUnavailable");
        }

        static void Command(string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var states = new Dictionary<string, string> { ["alive"] = "Alive", ["plc"] = "PlcUnavailable", ["silent"] = "Silent" };
            var d = w.Length > 1 && int.TryParse(w[1], out var id) ? seed.Airdomes.FirstOrDefault(a => a.ID == id) : null;
            // A setting changed at the airdome itself: stored, and the apps are told.
            if (w.Length > 3 && w[0] == "set" && d != null && typeof(SettingsWithRestrictions).GetField(w[2]) is { } field)
            {
                lock (d) field.SetValue(d.Settings, JsonSerializer.Deserialize(w[3], field.FieldType, Json));
                Hubs.Send(d.ID, "SettingsHub", "SettingsChanged");
                return;
            }
            if (d == null || !states.TryGetValue(w[0], out var state))
            {
                Console.WriteLine("commands: alive <id> | plc <id> | silent <id> [minutes since last contact] | set <id> <setting> <value>");
                return;
            }
            lock (d)
            {
                d.State = state;
                if (state == "Silent") d.LastContact = DateTime.UtcNow.AddMinutes(-(w.Length > 2 ? double.Parse(w[2]) : 0));
                else Beat(d);
            }
            Console.WriteLine($"airdome {d.ID}: {state}");
        }
    }
}
