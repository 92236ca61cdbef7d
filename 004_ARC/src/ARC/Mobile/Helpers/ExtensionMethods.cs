/*
 * Appends toolbar items to a list, first giving each item the chosen Order.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace ARC.Mobile.Helpers
{
    public static class ExtensionMethods
    {
        public static void AddRange(this IList<ToolbarItem> list, ToolbarItem[] array, ToolbarItemOrder order = ToolbarItemOrder.Primary)
        {
            foreach (var item in array)
            {
                // The passed items are changed, so their Order stays set after the call.
                item.Order = order;

                list.Add(item);
            }
        }

    }
}
