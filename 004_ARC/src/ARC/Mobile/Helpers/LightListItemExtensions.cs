/*
 * Converts between lights and list items by copying ID, Name, State and IsOnWhenCalendar.
 */
using System.Collections.Generic;
using System.Linq;
using ARC.Mobile.DataClasses;

namespace ARC.Mobile.Helpers
{
    public static class LightListItemExtensions
    {
        public static Light ToLight(this LightListItem source)
        {
            return new Light
            {
                ID = source.ID,
                IsOnWhenCalendar = source.IsOnWhenCalendar,                
                Name = source.Name,
                State = source.State
            };
        }

        public static IEnumerable<LightListItem> FromLights(this IEnumerable<Light> source)
        {
            // Select is deferred: each enumeration of the result builds new LightListItem objects
            // from the source.
            return source.Select(item => new LightListItem()
            {
                ID = item.ID,
                IsOnWhenCalendar = item.IsOnWhenCalendar,                
                Name = item.Name,
                State = item.State
            });
        }
    }
}
