/*
 * Stores one user name and password pair in the platform account store under a fixed service name,
 * so shared code can save, read back and erase login details. Saving first deletes every account
 * under that name, which keeps retrieval, which takes the first match, unambiguous.
 */
using ARC.Mobile;
using Xamarin.Auth;
using Xamarin.Forms;
using System.Linq;
using ARC.Mobile.Droid;

[assembly: Dependency(typeof(Credentials))]
namespace ARC.Mobile.Droid
{
    using System.Collections.Generic;

    class Credentials : ICredentials
    {
        private const string AppName = "SynolinRemoteControl";

        /// <inheritdoc />
        public bool SaveCredentials(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
                return false;

            // Clearing old entries first leaves at most one account under this service name after
            // a save, so both retrieve methods return this pair.
            DeleteCredentials();

            //Create the AccountStore
            Account account = new Account
            {
                Username = userName
            };
            account.Properties.Add("Password", password);
            AccountStore.Create(Forms.Context).Save(account, AppName);
            return true;
        }

        /// <inheritdoc />
        public string RetrieveUserName()
        {
            Account account = AccountStore.Create(Forms.Context).FindAccountsForService(AppName).FirstOrDefault();
            // Returns null when nothing has been saved or everything has been deleted.
            return account == null ? null : account.Username;
        }

        /// <inheritdoc />
        public string RetrievePassword()
        {
            Account account = AccountStore.Create(Forms.Context).FindAccountsForService(AppName).FirstOrDefault();
            // Returns null when no account exists, as RetrieveUserName does.
            return account == null ? null : account.Properties["Password"];
        }

        /// <inheritdoc />
        public void DeleteCredentials()
        {
            IEnumerable<Account> accounts = AccountStore.Create(Forms.Context).FindAccountsForService(AppName);

            foreach (Account account in accounts)
                AccountStore.Create(Forms.Context).Delete(account, AppName);
        }
    }
}
