/*
 * Groups two LightListItem values, Primary and Secondary, into one list entry.
 */
using ARC.Mobile.DataClasses;

namespace ARC.Mobile
{
	public class LightDuoListItem
	{
		public LightListItem Primary { get; set; }
		public LightListItem Secondary { get; set; }
	}
}
