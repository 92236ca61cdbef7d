/*
 * Logs the user in and out against the REST service and keeps the session token in
 * UserCredentialsSingleton. Both login methods store the access token only on success.
 * CheckStoredToken asks the service whether it is still valid. Logout clears it, deletes stored
 * credentials and removes the notification guid.
 */
using ARC.Mobile.DataClasses;
using ARC.Mobile.Pages;
using System;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ARC.Mobile.Helpers
{
    public class LoginHandler
    {
        /// <summary>
        /// Each access constructs a new handler; it has no fields, so any instance works the same.
        /// </summary>
        public static LoginHandler Instance { get { return new LoginHandler(); } }

        /// <summary>
        /// Login
        /// </summary>
        /// <returns></returns>
        public async Task<HttpStatusCode> Login(string username, string password, bool rememberMe, string deviceOs, bool saveTokenToDevice = true)
        {
            Tuple<bool, HttpStatusCode, LoginResponse> response = await ARCRestService.Instance.LoginAsync(username, password);

            // Item1 is the success flag, Item2 the HTTP status and Item3 the response holding the
            // token.
            if(response.Item1)
            {
                UserCredentialsSingleton.Instance.Token = response.Item3.access_token;

                // Credentials are saved only when both flags are set; the guid property is written
                // whenever saving is allowed.
                if(saveTokenToDevice)
                {
                    if (rememberMe)
                    {
                        DependencyService.Get<ICredentials>().SaveCredentials(username, password);
                    }

                    Application.Current.Properties["guid"] = NotificationGuidSingleton.Instance.NotificationGuid.ToString();
                }


                // The notification guid is posted after every successful login, even when nothing
                // is saved on the device.
                await ARCRestService.Instance.PostNotificationGuid(deviceOs);
            }

            // The status code is returned on success and failure alike.
            return response.Item2;
        }

        /// <summary>
        /// Hodnoty sú uložené v kľúčenke, tak z nej povyťahuj a loguj sa s nimi
        /// </summary>
        /// <returns></returns>
        public async Task<bool> LoginWithStoredCredentials()
        {
            // Both stored values must be non-empty, otherwise no request is made.
            if(!string.IsNullOrEmpty(UserCredentialsSingleton.UserName) && !string.IsNullOrEmpty(UserCredentialsSingleton.Password))
            {
                // The token is kept in memory, as after an interactive login; only the success flag
                // is returned.
                var response = await ARCRestService.Instance.LoginAsync(UserCredentialsSingleton.UserName, UserCredentialsSingleton.Password);
                if (response.Item1)
                    UserCredentialsSingleton.Instance.Token = response.Item3.access_token;
                return response.Item1;
            }
            else
            {
                return false;
            }
        }

        public async Task<bool> CheckStoredToken()
        {
            if(!string.IsNullOrEmpty(UserCredentialsSingleton.Instance.Token))
            {
                return await ARCRestService.Instance.CheckTokenAsync(UserCredentialsSingleton.Instance.Token);
            }

            return false;
        }

        /// <summary>
        /// Odhlásenie a mazanie uložených hodnôt
        /// </summary>
        /// <returns></returns>
        public async Task Logout()
        {

            UserCredentialsSingleton.Instance.Token = null;

            DependencyService.Get<ICredentials>().DeleteCredentials();

            await ARCRestService.Instance.DeleteNotificationGuid();
        }
    }
}
