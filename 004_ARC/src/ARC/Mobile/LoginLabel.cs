/*
 * A Label subclass with no behaviour of its own. Its empty constructor only runs Label's
 * constructor.
 */
using Xamarin.Forms;

namespace ARC.Mobile
{
    public class LoginLabel : Label
    {
        public LoginLabel()
        {
        }
    }
}
