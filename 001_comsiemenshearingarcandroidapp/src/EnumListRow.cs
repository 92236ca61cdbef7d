/*
 * Row kinds for lists; UsageStatistics is explicitly set to one.
 */
namespace com.siemens.hearing.arc.androidapp {
    public enum EnumListRow { UsageStatistics = 1 }
}
