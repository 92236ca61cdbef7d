// Stand-in for the version-check back end: answers the app's version request (GET with the
// query pw, v, app, brand, lang, phone, os) from a JSON file of rules. The first rule whose app,
// brand and "below" version match the request gives the reply (isalert, islock, message_title,
// message_text, interval); with no match the reply neither alerts nor locks. The rules file is read
// on every request, so it can be changed while the server runs.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using System.Text.Json.Nodes;

var rulesArg = Array.IndexOf(args, "--rules");
var rulesPath = rulesArg >= 0 ? args[rulesArg + 1] : Path.Combine(AppContext.BaseDirectory, "rules.json");

var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5090");
var app = builder.Build();

app.MapGet("/{**path}", (HttpRequest request) =>
{
    string Query(string key) => request.Query[key].ToString();
    var rules = JsonNode.Parse(File.ReadAllText(rulesPath));
    Version.TryParse(Query("v"), out var version);

    var rule = rules["rules"].AsArray().FirstOrDefault(r =>
        Matches(r, "app", Query("app")) && Matches(r, "brand", Query("brand"))
        && (r["below"] == null || (version != null && version < Version.Parse((string)r["below"]))));
    var reply = new JsonObject
    {
        ["isalert"] = rule?["isalert"]?.DeepClone() ?? false,
        ["islock"] = rule?["islock"]?.DeepClone() ?? false,
        ["message_title"] = rule?["message_title"]?.DeepClone() ?? "Version Check",
        ["message_text"] = rule?["message_text"]?.DeepClone() ?? "<div></div>",
        ["interval"] = rule?["interval"]?.DeepClone() ?? 0
    };
    return Results.Text(reply.ToJsonString(), "application/json");
});

app.Start();
Console.WriteLine("Version server listening on " + string.Join(", ", app.Urls) + ", rules " + rulesPath);
app.WaitForShutdown();

static bool Matches(JsonNode rule, string key, string value)
{
    return rule[key] == null || string.Equals((string)rule[key], value, StringComparison.OrdinalIgnoreCase);
}
