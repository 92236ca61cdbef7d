/*
 * Drives the app on a host device through text commands and checks the screen dumps those commands
 * return. Each test starts an app with Server.Start or Server.LoggedIn, sends commands such as
 * tap, type, item, menu and dialog through Run, and asserts on the returned text. PagesTests share
 * one Server and change what the back end reports through Command, undoing the change in finally
 * blocks. StatusCodeTests put a Gate in front of the back end: a test sets Gate.Next for a path,
 * the next call of that path gets only that status code, and every other call is forwarded. Tests
 * run one at a time because the gate rewrites the process-wide variable ARC_SERVICE_BASE_URI and
 * each class shares one fixture.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using AndroidHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Airdome.Tests
{
    /// <summary>
    /// xUnit builds one Server for all tests of this class and disposes it after them, which is why
    /// the tests that send Command put things back in finally.
    /// </summary>
    public class PagesTests : IClassFixture<Server>
    {
        readonly Server server;

        public PagesTests(Server server)
        {
            this.server = server;
        }

        /// <summary>The menu item's page in the master page's detail.</summary>
        static string Menu(Device app, string item)
        {
            // Runs menu up before the tap and returns only the tap's output, which the callers
            // check for the item's page.
            app.Run("menu up");
            return app.Run("tap " + item);
        }

        [Fact]
        public void LoginDeniesWrongCredentialsAndRemembersRightOnes()
        {
            // A fresh data directory, reused below by a second Start, so the second app sees only
            // what the first one stored.
            var dir = Server.NewDataDir();
            var app = Server.Start(dir);
            app.Run("type UsernameEntry demo");
            app.Run("type PasswordEntry wrong");
            // The expected texts keep the dump's leading spaces, so they pin how deep each line
            // sits, not only that it appears.
            Assert.Contains("  TextView \"Wrong username or password\"", app.Run("tap Submit"));
            app.Run("dialog Dismiss");
            app.Run("type PasswordEntry demo123");

            var list = app.Run("tap Submit");

            // No modal: line means the login page is no longer shown over the list.
            Assert.DoesNotContain("modal:", list);
            Assert.Contains("AirdomeCell (row 0)\n          Image src=ARC.Mobile.Images.circleOK.png\n          Label \"North Hall\"\n          Label \"17 notifications\"", list);
            Assert.Contains("Label \"South Court\"\n          Label \"2 notifications\"", list);
            // A second app on the same directory must open on the list without a login, which is
            // what shows the credentials were stored.
            var later = Server.Start(dir).Run("show");
            Assert.DoesNotContain("modal:", later);
            Assert.Contains("Label \"North Hall\"", later);
        }

        [Fact]
        public void LogOutForgetsTheCredentials()
        {
            var dir = Server.NewDataDir();

            // Logging out must bring the login page back as a modal, and a new start on the same
            // directory must show it too, so the stored credentials are gone.
            Assert.Contains("  modal:\n    LoginPage", Server.LoggedIn(dir).Run("menu Log out"));

            Assert.Contains("  modal:\n    LoginPage", Server.Start(dir).Run("show"));
        }

        [Fact]
        public void PullToRefreshReloadsTheAirdomeStates()
        {
            var app = Server.LoggedIn();
            try
            {
                // The finally sends alive 2 even when the assertion fails, so the shared Server is
                // back as before for later tests.
                server.Command("silent 2 4");
                Assert.Contains("Image src=ARC.Mobile.Images.circleMaybe.png\n          Label \"South Court\"", app.Run("item SynolinListView refresh"));
            }
            finally
            {
                server.Command("alive 2");
            }
        }

        [Fact]
        public void OpeningAnAirdomeJoinsItsGroupAndShowsItsStatus()
        {
            var app = Server.LoggedIn();
            try
            {
                var status = app.Run("item SynolinListView 0");
                Assert.Contains("ContentPage \"  North Hall\"", status);
                // Values from North Hall's status page; each only has to appear somewhere in the
                // dump.
                foreach (var value in new[] { "18.2 Celsius", "4.5 Celsius", "35 Celsius", "260 Pa", "14.2 Meters", "231 V", "3.4 m/s" })
                    Assert.Contains(value, status);
                // After plc 1 the update button of North Hall's page must be disabled; Shows is
                // handed the text to look for, and its result is checked for the whole button
                // line.
                server.Command("plc 1");
                Assert.Contains("#UpdateStatusButton \"PLC unavailable at the moment. Please wait.\" (disabled)", Server.Shows(app, "PLC unavailable"));
                server.Command("alive 1");
                app.Run("back");

                status = app.Run("item SynolinListView 1");
                Assert.Contains("ContentPage \"  South Court\"", status);
                // South Court's page has no Celsius values, and plc 1 must leave it alone for the
                // 1500 ms wait; only plc 2 disables its button.
                Assert.DoesNotContain("Celsius", status);
                server.Command("plc 1");
                Assert.DoesNotContain("PLC unavailable", app.Run("wait 1500"));
                server.Command("plc 2");
                Assert.Contains("#UpdateStatusButton \"PLC unavailable at the moment. Please wait.\" (disabled)", Server.Shows(app, "PLC unavailable"));
            }
            finally
            {
                // Both airdomes are set alive again whatever happened above, since either command
                // may have been sent.
                server.Command("alive 1");
                server.Command("alive 2");
            }
        }

        [Fact]
        public void MenuItemsShowTheirPages()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");

            // Each menu item paired with a piece of text that its page shows.
            foreach (var (item, shown) in new[] { ("Settings", "ListView #settingsListView"), ("Lighting", "ListView #Lights"), ("Consumption", "#ETotal365Days"),
                ("Notifications", "ListView #notificationsListView"), ("Contacts", "Button #CallFirst"),
                ("Integrity Policy", "WebView #webView \"Privacy policy The app stores"), ("Status", "#UpdateStatusButton") })
                Assert.Contains(shown, Menu(app, item));
            // The trailing newline makes the match end at SynolinPage, so a longer name on that
            // line would not pass.
            Assert.Contains("    SynolinPage\n", Menu(app, "Synolin"));
        }

        [Fact]
        public void StatusRefreshesAndShowsItsGraphs()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            // The update must answer with an alert, which is closed before the graph buttons are
            // tapped.
            Assert.Contains("TextView \"Status updated.\"", app.Run("tap UpdateStatusButton"));
            app.Run("dialog OK");

            foreach (var (button, axis) in new[] { ("Temperature", "Temperature (Celsius)"), ("Pressure", "Pressure (Pa)"), ("Height", "Height (Meters)"), ("Wind speed", "Wind speed (m/s)") })
            {
                var graph = app.Run("tap " + button);
                Assert.Contains("SelectionGraphPage", graph);
                Assert.Contains("NumericalAxis \"" + axis + "\"", graph);
                Assert.Contains("DateTimeAxis format=h:mm", graph);
                Assert.Contains(" 25 points (", graph);
                if (button == "Temperature")
                    Assert.Equal(3, graph.Split("FastLineSeries").Length - 1);
                // Back to the page with the buttons before the next one is tapped.
                app.Run("menu up");
            }
            app.Run("tap Pressure");
            // A from date three days back must switch the time axis from h:mm to M/d/yyyy and give
            // the pressure series 73 points.
            app.Run("type fromPicker " + DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd"));
            var days = app.Run("tap Update");
            Assert.Contains("DateTimeAxis format=M/d/yyyy", days);
            // Single throws unless exactly one line holds this series, so the line kept is the one
            // to find again on the enlarged graph.
            var series = days.Split('\n').Single(l => l.Contains("FastLineSeries \"Pressure\" 73 points"));

            var enlarged = app.Run("tap Graph");
            Assert.Contains("GraphPage", enlarged);
            // Trimmed because the same series sits at another depth in GraphPage's dump, so its
            // leading spaces differ.
            Assert.Contains(series.Trim(), enlarged);
            Assert.Contains("SelectionGraphPage", app.Run("menu up"));
        }

        [Fact]
        public void GraphOfAnInvertedRangeIsRefused()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            app.Run("tap Pressure");
            app.Run("type fromPicker " + DateTime.Today.ToString("yyyy-MM-dd"));
            // From today at 23:59 puts the start of the range at the end of today; the app must
            // refuse it and keep the old graph.
            app.Run("type fromHourPicker 23:59");

            var refused = app.Run("tap Update");

            Assert.Contains("TextView \"Invalid time sent\"", refused);
            Assert.Contains("FastLineSeries \"Pressure\" 25 points", refused);
        }

        [Fact]
        public void ConsumptionShowsItsTotalsAndTheChosenGraph()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            var totals = Menu(app, "Consumption");
            // The patterns accept an electricity total from 146000 to 147999 and a gas total from
            // 40000 to 49999, each followed on the next line by its unit label.
            Assert.Matches("Label #ETotal365Days \"14[67]\\d{3}\"\n          Label \"kWh\"", totals);
            Assert.Matches("Label #GTotal365Days \"4\\d{4}\"\n          Label \"m³\"", totals);
            // Before Gas is chosen the enlarged graph shows electricity; Gas is then chosen with a
            // start a week back.
            Assert.Contains("NumericalAxis \"Electricity (kWh)\"", app.Run("tap Graph"));

            app.Run("tap Gas");
            app.Run("type fromPicker " + DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"));
            var gas = app.Run("tap Update");

            Assert.Contains("NumericalAxis \"Gas (m3)\"", gas);
            // Single: the gas dump must hold exactly one series line, which the enlarged page must
            // repeat.
            var series = gas.Split('\n').Single(l => l.Contains("FastLineSeries"));
            var enlarged = app.Run("tap Graph");
            Assert.Contains("ConsumptionGraphPage", enlarged);
            Assert.Contains("NumericalAxis \"Gas (m3)\"", enlarged);
            Assert.Contains(series.Trim(), enlarged);
        }

        [Fact]
        public void NotificationsPageOnAtTheEndAndRefresh()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            var first = Menu(app, "Notifications");
            // The first load holds rows up to 14 and no row 15.
            Assert.Contains("ViewCell (row 14)", first);
            Assert.DoesNotContain("ViewCell (row 15)", first);
            Assert.Contains("Label \"Pressure back to normal\"", first);

            // Asking for the end of the list must append rows; row 16 is checked with its text.
            var more = app.Run("item notificationsListView end");
            Assert.Contains("ViewCell (row 16)\n            Label \"Door left open\"", more);

            // A refresh must drop the appended rows again.
            Assert.DoesNotContain("ViewCell (row 15)", app.Run("item notificationsListView refresh"));
        }

        [Fact]
        public void ContactsCallAfterConfirmation()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            Menu(app, "Contacts");

            Assert.Contains("TextView \"Do you really want to call +420000000002?\"", app.Run("tap CallSecond"));

            // Yes sends a view intent for a tel URI, which the host lists as external; the
            // number's plus sign appears as 00 in it.
            Assert.Contains("external: android.intent.action.VIEW tel://00420000000002/", app.Run("dialog Yes"));
        }
    }

    /// <summary>
    /// The server behind a gate that answers the next call of a chosen path with a chosen status
    /// code (as a back end that refuses or fails would) and passes every other call on to it.
    /// </summary>
    public sealed class Gate : IDisposable
    {
        /// <summary>
        /// The gate owns its Server and disposes it together with itself.
        /// </summary>
        readonly Server server = new Server();
        readonly HttpListener listener = new HttpListener();
        readonly HttpClient client = new HttpClient();
        /// <summary>
        /// Field initializers run in declaration order, after new Server() and before the
        /// constructor body sets the variable to the gate's own address, so target keeps the value
        /// from before the gate.
        /// </summary>
        readonly string target = Environment.GetEnvironmentVariable("ARC_SERVICE_BASE_URI");
        /// <summary>
        /// Written by the test thread and read by the forwarding tasks, hence concurrent; keyed by
        /// path without leading slash or query, e.g. api/Notification.
        /// </summary>
        public readonly ConcurrentDictionary<string, HttpStatusCode> Next = new ConcurrentDictionary<string, HttpStatusCode>();

        public Gate()
        {
            // Port 0 lets the system pick a free port; the TcpListener is stopped at once so the
            // HttpListener can take that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(address);
            listener.Start();
            // Accept loop on a background task; each call gets its own task so a slow forwarded
            // call doesn't hold up the next.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var call = await listener.GetContextAsync();
                    _ = Task.Run(() => Pass(call));
                }
            });
            // Set once the listener runs, so whatever reads the variable afterwards reaches the
            // gate.
            Environment.SetEnvironmentVariable("ARC_SERVICE_BASE_URI", address);
        }

        async Task Pass(HttpListenerContext call)
        {
            // TryRemove both checks and consumes the entry, so of two calls of one path only the
            // first gets the chosen status; /api/AirdomeListItem?x=1 looks up api/AirdomeListItem.
            if (!Next.TryRemove(call.Request.Url.AbsolutePath.TrimStart('/'), out var status))
            {
                // Joining target with the path relies on target ending with a slash.
                var request = new HttpRequestMessage(new HttpMethod(call.Request.HttpMethod), target + call.Request.Url.PathAndQuery.TrimStart('/'));
                if (call.Request.HasEntityBody)
                {
                    request.Content = new StreamContent(call.Request.InputStream);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", call.Request.ContentType);
                }
                // Of the request headers only Authorization is forwarded, besides the body's
                // Content-Type.
                request.Headers.TryAddWithoutValidation("Authorization", call.Request.Headers["Authorization"]);
                var response = await client.SendAsync(request);
                status = response.StatusCode;
                call.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                await response.Content.CopyToAsync(call.Response.OutputStream);
            }
            // Either the chosen status with an empty body, or the back end's status.
            call.Response.StatusCode = (int)status;
            call.Response.Close();
        }

        public void Dispose()
        {
            // Closing the listener turns IsListening false, which ends the accept loop.
            listener.Close();
            server.Dispose();
        }
    }

    /// <summary>
    /// One Gate, and so one Server, for all these tests; an entry of Next that a test leaves
    /// untaken is still there for the next test.
    /// </summary>
    public class StatusCodeTests : IClassFixture<Gate>
    {
        readonly Gate gate;

        public StatusCodeTests(Gate gate)
        {
            this.gate = gate;
        }

        [Fact]
        public void UnauthorizedCallIsRetriedWithACheckedTokenElseTheLoginPageShows()
        {
            var app = Server.LoggedIn();
            // One 401 on the list call: the app must retry and still show the list with no login
            // modal.
            gate.Next["api/AirdomeListItem"] = HttpStatusCode.Unauthorized;
            var retried = app.Run("item SynolinListView refresh");
            Assert.Contains("Label \"North Hall\"", retried);
            Assert.DoesNotContain("modal:", retried);

            gate.Next["api/AirdomeListItem"] = HttpStatusCode.Unauthorized;
            // With CheckAccess refused as well, the retry fails and the login page must show.
            gate.Next["api/CheckAccess"] = HttpStatusCode.Unauthorized;

            Assert.Contains("  modal:\n    LoginPage", app.Run("item SynolinListView refresh"));
        }

        [Fact]
        public void UnauthorizedCallAfterTheAutomaticLoginIsRetried()
        {
            var dir = Server.NewDataDir();
            // The first app logs in on the directory and the second starts from what it stored, so
            // the 401 comes after the automatic login.
            Server.LoggedIn(dir);
            var app = Server.Start(dir);
            gate.Next["api/AirdomeListItem"] = HttpStatusCode.Unauthorized;

            var retried = app.Run("item SynolinListView refresh");

            Assert.Contains("Label \"North Hall\"", retried);
            Assert.DoesNotContain("modal:", retried);
        }

        [Fact]
        public void ListKeepsItsRowsWhenTheServerIsUnavailableOrRefuses()
        {
            var app = Server.LoggedIn();
            // A 503 keeps the rows and shows no dialog; a 417 keeps them too but shows the CAT3
            // alert.
            gate.Next["api/AirdomeListItem"] = HttpStatusCode.ServiceUnavailable;
            var unavailable = app.Run("item SynolinListView refresh");
            Assert.Contains("Label \"North Hall\"", unavailable);
            Assert.DoesNotContain("dialog:", unavailable);

            gate.Next["api/AirdomeListItem"] = HttpStatusCode.ExpectationFailed;
            var refused = app.Run("item SynolinListView refresh");

            Assert.Contains("Label \"North Hall\"", refused);
            Assert.Contains("TextView \"Airdome has settings forced by central login. (CAT3)", refused);
        }

        [Fact]
        public void RefusedSettingsCanBeSentAgain()
        {
            var app = RequestTests.Open("North Hall", "Settings", out _);
            // Only the first PostSettings call is refused; the second tap goes through to the back
            // end.
            gate.Next["api/PostSettings"] = HttpStatusCode.BadRequest;
            Assert.Contains("TextView \"Are you sure you haven't changed anything?", app.Run("tap Update"));
            Assert.Contains("#submitButton \"Update\"\n", app.Run("dialog Dismiss"));

            Assert.Contains("#submitButton \"Please wait for previous request to finish\"", app.Run("tap Update"));
            Server.Shows(app, "TextView \"Request successful\"");
        }

        [Fact]
        public void NotificationsKeepTheirRowsWhenTheNextPageFails()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            app.Run("menu up");
            app.Run("tap Notifications");
            // Set once the Notifications page has loaded, so only the call for the next page
            // fails.
            gate.Next["api/Notification"] = HttpStatusCode.ServiceUnavailable;

            var failed = app.Run("item notificationsListView end");

            Assert.DoesNotContain("crash:", failed);
            Assert.Contains("ViewCell (row 14)", failed);
        }

        [Fact]
        public void ForcedStatusThatFailsIsReportedWithoutTheCentralLoginAlert()
        {
            var app = Server.LoggedIn();
            app.Run("item SynolinListView 0");
            // The entry is set again on each pass because the previous tap took it; both statuses
            // must give the same failure alert and no CAT3 text.
            foreach (var status in new[] { HttpStatusCode.ExpectationFailed, HttpStatusCode.ServiceUnavailable })
            {
                gate.Next["api/ForceStatus"] = status;
                var failed = app.Run("tap UpdateStatusButton");
                Assert.Contains("dialog:\n  TextView \"Status refreshed!\"\n  TextView \"Unable to update status\"", failed);
                Assert.DoesNotContain("CAT3", failed);
                app.Run("dialog OK");
            }
        }
    }
}
