/*
 * Aliases of the OmnitureTracking direction names: rear maps to Back and broadcast to All, so the
 * tracked values equal those constants.
 */
namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// Spatial configurator directions as they are tracked.
    /// </summary>
    public static class StringConstants
    {
        public const string SpatialConfiguratorRight = OmnitureTracking.Right;
        public const string SpatialConfiguratorLeft = OmnitureTracking.Left;
        public const string SpatialConfiguratorRear = OmnitureTracking.Back;
        public const string SpatialConfiguratorBroadCast = OmnitureTracking.All;
    }
}
