/*
 * Reports whether the in-memory session token is still accepted by the server.
 */
using System.Threading.Tasks;

namespace ARC.Mobile.Helpers
{
    public class CheckCredentials
    {
        public static async Task<bool> CheckCredentialsAsync()
        {
            string token = UserCredentialsSingleton.Instance.Token;

            // A missing or empty token returns false without a request; otherwise the server's
            // check decides.
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            return await ARCRestService.Instance.CheckTokenAsync(token);
        }
    }
}
