/*
 * Layouts a list item can use, valued zero through seven.
 */
namespace com.siemens.hearing.arc.androidapp
{
    public enum ListViewItemType {  WithSingleText, WithTwoText, WithSoundBalance, WithProgramSelect, WithDeveloperSettings ,  WithToggle , WithHeaderFooter ,WithFooter }
}
