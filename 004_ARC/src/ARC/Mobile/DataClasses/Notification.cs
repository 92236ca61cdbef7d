/*
 * One notification for an airdome: when it occurred, its message, and integer class and priority
 * codes.
 */
using System;
namespace ARC.Mobile.DataClasses
{
    public class Notification
    {
        public int ID { get; set; }
        public int AirdomeID { get; set; }
        public DateTime Occured { get; set; }
        public string Message { get; set; }
        public int Class { get; set; }
        public int Priority { get; set; }
    }
}
