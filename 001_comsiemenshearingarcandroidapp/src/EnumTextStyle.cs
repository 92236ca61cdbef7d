/*
 * Text styles, numbered zero through five in declared order.
 */
namespace com.siemens.hearing.arc.androidapp
{
    public enum EnumTextStyle {  Normal, Heading, Title, BulletPoint , NormalHeading , NormalBulletPoint}
}
