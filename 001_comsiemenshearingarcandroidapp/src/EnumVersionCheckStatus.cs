/*
 * Version-check progress states, numbered from zero in declared order.
 */
namespace com.siemens.hearing.arc.androidapp
{
    public enum EnumVersionCheckStatus { Clean, Started, Locked, Alerted }
}
