/*
 * Lets a page show each of the four AirdomeState values, with one method for each.
 */
namespace ARC.Mobile.Helpers
{
    public interface IPageAirdomeStatus
    {
        void SetAirdomeDead();

        void SetPlcUnavailable();

        void SetAirdomeHalfDead();

        void SetAirdomeActive();
    }
}
