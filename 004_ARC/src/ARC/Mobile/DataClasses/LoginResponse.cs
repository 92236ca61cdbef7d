/*
 * Holds an access token, its type and its lifetime from a login call.
 */
namespace ARC.Mobile.DataClasses
{
    public class LoginResponse
    {
        // JSON attributes for login
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
    }
}
