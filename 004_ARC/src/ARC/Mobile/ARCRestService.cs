/*
 * Wraps one shared HttpClient that exchanges JSON with the ARC back end and keeps the bearer token
 * in its default headers, so every later request carries it. LoginAsync or CheckTokenAsync sets
 * that header. The data calls then POST a JSON body through TryPostAsync, which handles a 401 by
 * refreshing credentials or opening the login page, and turns any exception into a 503 after an
 * alert. DealWithResponseAsync then maps the status to a result: null for 503 and 417, the
 * deserialized object on success, and an empty new instance plus an alert for other errors. The
 * constructor is private, so all callers share one header and one base address through Instance.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.Helpers;
using ARC.Mobile.Pages;
using ARC.Mobile.GlobalResources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using ARC.Mobile.DataClasses.Enum;

namespace ARC.Mobile
{
    public class ARCRestService : IDisposable
    {
        public static ARCRestService Instance { get { return instance; } }
        /// <summary>
        /// Created once during type initialization. The constructor then copies any token already
        /// held by UserCredentialsSingleton into the header, so a saved token is sent from the
        /// first request.
        /// </summary>
        private static readonly ARCRestService instance = new ARCRestService();
        HttpClient client;

        private ARCRestService()
        {
            // Buffering a response larger than 256000 bytes makes the client throw, and the catch
            // blocks below treat that like any other failed request.
            client = new HttpClient()
            {
                MaxResponseContentBufferSize = 256000,
                BaseAddress = new Uri(Config.ServiceBaseUri)
            };

            // Set Authorization with existing token
            if (UserCredentialsSingleton.Instance?.Token != null)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", UserCredentialsSingleton.Instance.Token);
            }
        }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Changes the base address of the shared client, so every later call from any caller goes
        /// to the test host. HttpClient only accepts this change before its first request has been
        /// sent.
        /// </summary>
        public void SwitchToTest()
        {
            client.BaseAddress = new Uri("http://testerino.azurewebsites.net/");
        }

        /// <summary>
        /// Sends an empty POST to api/CheckAccess with the given token as bearer. A success status
        /// returns true and also stores the token in UserCredentialsSingleton. Any exception shows
        /// the no-internet alert and returns false.
        /// </summary>
        public async Task<bool> CheckTokenAsync(string token)
        {
            // The header is replaced before the call and stays on the shared client whatever the
            // outcome.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            try
            {
                var response = await client.PostAsync(new Uri(client.BaseAddress, "api/CheckAccess"), new StringContent(""));
                if (response.IsSuccessStatusCode) UserCredentialsSingleton.Instance.Token = token;

                return response.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.NoInternet, AppResources.Dismiss);
                return false;

            }
        }

        /// <summary>
        /// Posts the OAuth password-grant form to the token endpoint. An exception is turned into a
        /// 503 response, so the method returns a tuple instead of throwing. When the status is a
        /// failure, the third item is an empty LoginResponse rather than null.
        /// </summary>
        public async Task<Tuple<bool, HttpStatusCode, LoginResponse>> LoginAsync(string username, string password) 
        {
            // Both values are percent-escaped, so an & or = inside a password cannot split the
            // form fields. A null value becomes an empty field.
            var content = new StringContent(string.Format("grant_type=password&username={0}&password={1}", Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty)), Encoding.UTF8, "application/x-www-form-urlencoded");

            HttpResponseMessage response;
            try
            {
                response = await client.PostAsync(new Uri(client.BaseAddress, "token"), content);
            }
            catch (Exception)
            {
                response = new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }

                LoginResponse token = new LoginResponse();
                if (response.IsSuccessStatusCode)
                {
                    // Only the header of the shared client is set here. Unlike CheckTokenAsync,
                    // this method does not update UserCredentialsSingleton.
                    token = JsonConvert.DeserializeObject<LoginResponse>(await response.Content.ReadAsStringAsync());
                    // Set Authorization header with token
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.access_token);
                }

                return new Tuple<bool, HttpStatusCode, LoginResponse>(response.IsSuccessStatusCode, response.StatusCode, token);
             
            
        }

        /// <summary>
        /// Sends a DELETE to uri with the notification GUID appended as a path segment. It then
        /// sends a second DELETE that carries the GUID as a JSON body, and the response to that
        /// second send is the one returned.
        /// </summary>
        private async Task<HttpResponseMessage> TryDeleteAsync(string uri)
        {
            try
            {
                await client.DeleteAsync(uri + "/" + NotificationGuidSingleton.Instance.NotificationGuid);

                // A relative uri makes the Uri constructor throw, which ends in the catch below.
                var request = new HttpRequestMessage()
                {
                    Method = HttpMethod.Delete,
                    Content = new StringContent(JsonConvert.SerializeObject(new { token = NotificationGuidSingleton.Instance.NotificationGuid.ToString() }), Encoding.UTF8, "application/json"),
                    RequestUri = new Uri(uri)
                };


                var response = await client.SendAsync(request);
                // A 401 here resets the root page and opens the login page modally without trying
                // to refresh credentials, unlike TryPostAsync.
                if(response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    SynolinPage.CreateRootPage(null);

                    await Application.Current.MainPage.Navigation.PushModalAsync(new LoginPage(Application.Current.MainPage as SynolinPage));

                }
                return response;
            }
            catch(Exception)
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.NoInternet, AppResources.Dismiss);
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
        }

        /// <summary>
        /// Sends the stored notification GUID as a token field to api/DeleteToken. The response is
        /// discarded, so a failure shows up only through the alerts raised in TryPostAsync.
        /// </summary>
        public async Task DeleteNotificationGuid()
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { token = NotificationGuidSingleton.Instance.NotificationGuid.ToString() }), Encoding.UTF8, "application/json");
            await TryPostAsync(new Uri(client.BaseAddress, "api/DeleteToken"), content);
        }

        /// <summary>
        /// Central POST helper. On 401 it refreshes credentials once, copies the new token into the
        /// header and retries with a new content of the same body, as the send may dispose the
        /// first. If the refresh fails it sends the user to login. Any exception shows the
        /// no-internet alert and returns a synthetic 503.
        /// </summary>
        private async Task<HttpResponseMessage> TryPostAsync(Uri uri, StringContent content)
        {
            try
            {
                // The body is read before sending so that identical content can be rebuilt for the
                // retry below.
                var body = await content.ReadAsStringAsync();
                var response = await client.PostAsync(uri, content);
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if (await CheckCredentials.CheckCredentialsAsync())
                    {
                        // The token is copied from UserCredentialsSingleton after a successful
                        // check, so the retry uses whatever value the check left there.
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", UserCredentialsSingleton.Instance.Token);
                        // The retry goes through TryPostAsync again, so each further 401 runs
                        // another credential check and retry until the check fails or the status
                        // changes.
                        response = await TryPostAsync(uri, new StringContent(body, Encoding.UTF8, content.Headers.ContentType.MediaType));
                    }
                    else
                    {
                        // When the refresh fails, the 401 response is still returned after the
                        // login page opens, so callers see a non-success status.
                        SynolinPage.CreateRootPage(null);
                        await Application.Current.MainPage.Navigation.PushModalAsync(new LoginPage(Application.Current.MainPage as SynolinPage));

                    }
                }

                return response;
            }
            catch (Exception)
            {
                await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.NoInternet, AppResources.Dismiss);
                return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
            }
        }

        /// <summary>
        /// Maps a response to a result of type T. A 417 shows the not-forced alert and returns
        /// null. A 503 returns null silently, whether TryPostAsync created it after its alert or
        /// the server sent it. A success status deserializes the JSON body. Any other status
        /// returns an empty new T() and shows an alert on the Detail page when MainPage is a
        /// MasterPage. For example, a 404 shows the Error text followed by "404: NotFound".
        /// </summary>
        private async Task<T> DealWithResponseAsync<T>(HttpResponseMessage response, params CustomStatusCodeMessage[] customStatusMessages) where T : class, new()
        {
            var result = new T();
            switch (response.StatusCode)
            {
                case HttpStatusCode.ExpectationFailed:
                    await Application.Current.MainPage.DisplayAlert(AppResources.Error, AppResources.StatusNotForcedError, AppResources.OK);
                    return null;
                case HttpStatusCode.ServiceUnavailable:
                    return null;
                default:
                    if (response.IsSuccessStatusCode)
                    {
                        // If the body deserializes to null, the result is null as well.
                        result = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        // Only the first message whose StatusCode matches is used. When none
                        // matches, the generic header and status text apply.
                        var customstatusMessage = customStatusMessages.FirstOrDefault(x => x.StatusCode == response.StatusCode);
                        if(Application.Current.MainPage as MasterPage != null)
                        {
                            await ((MasterPage)Application.Current.MainPage).Detail.DisplayAlert(customstatusMessage?.Header ?? AppResources.Error, customstatusMessage?.Message ?? $"{AppResources.Error} {(int)response.StatusCode}: {response.StatusCode}", AppResources.OK);
                        }
                    }
                    return result;
            }
        }

        /// <summary>
        /// The "guid" key must exist in Application.Current.Properties. The indexer throws before
        /// TryPostAsync is reached, so that exception is not caught here.
        /// </summary>
        public async Task PostNotificationGuid(string deviceOs)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new
            {
                NotificationGuid = Xamarin.Forms.Application.Current.Properties["guid"],
                DeviceOs = deviceOs
            }), Encoding.UTF8, "application/json");

            await TryPostAsync(new Uri(client.BaseAddress, "api/NotificationGuid"), content);
        }


        public async Task<bool> PostSettingAsync(Settings setting)
        {
            // This changes the caller's Settings object: its Timestamp is set to the current UTC
            // time before serialization.
            setting.Timestamp = DateTime.UtcNow;
            

            var content = new StringContent(JsonConvert.SerializeObject(setting), Encoding.UTF8, "application/json");

            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/PostSettings"), content);
            return response.IsSuccessStatusCode;
        }

        public async Task<IEnumerable<AirdomeListItem>> GetListOfSynolinAsync()
        {
            // An empty body is posted. Through DealWithResponseAsync, a 503 or 417 yields null,
            // while any other failed status yields an empty list.
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/AirdomeListItem"), new StringContent(""));
            return await DealWithResponseAsync<List<AirdomeListItem>>(response);
        }

        public async Task<Status> GetLatestStatusAsync(int airdomeID)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new
            {
                airdomeID = airdomeID
            }), Encoding.UTF8, "application/json");

            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/Status"), content);
            return await DealWithResponseAsync<Status>(response);
        }

        public async Task<IEnumerable<Notification>> GetNotificationsAsync(int airdomeID, int count = 5, int skip = 0)
        {
            // count and skip are sent exactly as given. With the defaults, the body holds the
            // airdomeID, count 5 and skip 0.
            var content = new StringContent(JsonConvert.SerializeObject(new { airdomeID = airdomeID, count = count, skip = skip }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/Notification"), content);
            return await DealWithResponseAsync<List<Notification>>(response);
        }

        public async Task<SettingsWithRestrictions> GetSettingsWithRestrictionsAsync(int airdomeID)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new
            {
                airdomeID = airdomeID
            }), Encoding.UTF8, "application/json");

            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/GetSettings"), content);
            return await DealWithResponseAsync<SettingsWithRestrictions>(response);
        }

        public async Task<IEnumerable<ChartItem>> GetChartDataAsync(int airdomeID, DateTime start, DateTime end, GraphOptions chartDataType)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { airdomeID = airdomeID, Start = start, End = end, ChartData = chartDataType }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/Chart"), content);
            // A 400 reply from this endpoint shows the InvalidTimeSent text instead of the generic
            // status text.
            var customStatusMessage = new CustomStatusCodeMessage() {
                StatusCode = HttpStatusCode.BadRequest,
                Header = AppResources.Error,
                Message = AppResources.InvalidTimeSent
            };
            return await DealWithResponseAsync<List<ChartItem>>(response, customStatusMessage);
        }

        public async Task<Status> ForceStatusAsync(int airdomeID)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { airdomeID = airdomeID }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/ForceStatus"), content);
            // A 417 returns null here before DealWithResponseAsync runs, so this call skips the
            // StatusNotForcedError alert that helper would show.
            if (response.StatusCode == HttpStatusCode.ExpectationFailed) return null;
            return await DealWithResponseAsync<Status>(response);
        }

        public async Task<LightsCollection> GetLightsAsync(int airdomeID)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { airdomeID = airdomeID }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/GetLights"), content);

            return await DealWithResponseAsync<LightsCollection>(response);
        }

        public async Task<bool> PostLightsAsync(IEnumerable<Light> lights)
        {
            // The lights are sent as a bare JSON array with no airdomeID beside them.
            var content = new StringContent(JsonConvert.SerializeObject(lights), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/PostLights"), content);
            return response.IsSuccessStatusCode;
        }

        public async Task<Consumption> GetConsumptionOverviewAsync(int airdomeID)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new { airdomeID = airdomeID }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/ConsumptionOverview"), content);
            return await DealWithResponseAsync<Consumption>(response);
        }

        public async Task<IEnumerable<ConsumptionChartItem>> GetConsumptionDataAsync(int airdomeID, DateTime from, DateTime to, ConsumptionType consumptionType)
        {
            var content = new StringContent(JsonConvert.SerializeObject(new
            {
                airdomeID = airdomeID,
                type = consumptionType,
                from = from,
                to = to
            }), Encoding.UTF8, "application/json");
            var response = await TryPostAsync(new Uri(client.BaseAddress, "api/ConsumptionChart"), content);
            return await DealWithResponseAsync<List<ConsumptionChartItem>>(response);
        }

        /// <summary>
        /// Fetches Config.PrivacyPolicyUrl with a plain GET, outside TryPostAsync, so no alert and
        /// no login flow runs. An error status or any exception gives an empty string.
        /// </summary>
        public async Task<string> GetPrivacyPolicy()
        {
            try
            {
                var response = await client.GetAsync(new Uri(Config.PrivacyPolicyUrl));
                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsStringAsync();
                else
                    return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
