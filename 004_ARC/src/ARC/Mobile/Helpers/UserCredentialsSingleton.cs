/*
 * Single shared holder for the session token and the remember-me flag, which live only in memory.
 * User name and password are not cached; they are fetched from the platform credential service on
 * every read.
 */
using Xamarin.Forms;

namespace ARC.Mobile.Helpers
{
    public sealed class UserCredentialsSingleton
    {
        private static UserCredentialsSingleton instance;
        private static readonly object Padlock = new object();

        private UserCredentialsSingleton()
        {
           
        }
        public static UserCredentialsSingleton Instance
        {
            get
            {
                // The lock ensures that concurrent first reads of Instance create only one
                // instance.
                lock (Padlock)
                {
                    return instance ?? (instance = new UserCredentialsSingleton());
                }
            }
        }
        public string Token
        {
            get;
            set;
        }

        /// <summary>
        /// Each read resolves the ICredentials implementation through DependencyService and asks it
        /// again.
        /// </summary>
        public static string UserName
        {
            get
            {
                return DependencyService.Get<ICredentials> ().RetrieveUserName();
            }
        } 
        public static string Password
        {
            get
            {
                return DependencyService.Get<ICredentials>().RetrievePassword();
            }
        }

        public bool RememberMe
        {
            get;
            set;
        }
    }
}
