/*
 * Enumerates application identities by sequential value, where the last two members are alias
 * names rather than new applications.
 */
namespace ARC.Core.BusinessLayer.Managers.Configuration
{
    public enum EnumApplication
    {
        RcApps_Arc,
        RcApps_Erc,
        RcApps_Rrc,
        MfApps_Basic,
        TcApps_MyHearing,
        KioskApp,
        KioskOptics,
        RCApps_RTA,
        EmaApps,
        ADTApp,
        /// <summary>
        /// Arc equals RcApps_Arc (0) and Signia equals RCApps_RTA (7), so each pair compares equal
        /// and cannot be told apart.
        /// </summary>
        Arc = RcApps_Arc,
        Signia = RCApps_RTA

    }
}
