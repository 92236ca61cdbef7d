/*
 * A list row supplies its own view, view-type number and id.
 */
using Android.Views;

namespace com.siemens.hearing.arc.androidapp
{
    public interface IListRow
    {
        View GetView(View convertView);
        int GetViewType();
        long GetId();
    }
}
