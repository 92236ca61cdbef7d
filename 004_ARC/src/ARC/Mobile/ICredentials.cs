/*
 * Saves, reads back and deletes a user name and password; saving returns a bool.
 */
namespace ARC.Mobile
{
    public interface ICredentials
    {
        bool SaveCredentials(string userName, string password);

        string RetrieveUserName();

        string RetrievePassword();

        void DeleteCredentials();
    }
}
