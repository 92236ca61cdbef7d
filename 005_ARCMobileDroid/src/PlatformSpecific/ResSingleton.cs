/*
 * Caches the app's colour resources in a dictionary, built once at first access from
 * Application.Current.Resources. Plain Color values are stored as they are, and OnPlatform<Color>
 * entries contribute their Android value. Resources added or changed after that first access are
 * not seen.
 */
using System.Collections.Generic;

using Xamarin.Forms;

namespace ARC.Mobile.Droid.PlatformSpecific
{
    public class ResSingleton
    {
        private static ResSingleton instance;

        /// <summary>
        /// First access runs the constructor, so Application.Current and its resources must already
        /// exist by then.
        /// </summary>
        public static ResSingleton Instance => instance ?? (instance = new ResSingleton());

        private readonly Dictionary<string, Color> res = new Dictionary<string, Color>();

        public Xamarin.Forms.Color this[string index]
        {
            get => res[index];
            // The getter throws KeyNotFoundException for a missing key, and the setter uses Add,
            // so setting a key that already exists throws ArgumentException.
            set => res.Add(index, value);
        }

        public ResSingleton()
        {
            foreach (var key in Application.Current.Resources.Keys)
            {
                if (Application.Current.Resources[key] is Color)
                {
                    res.Add(key, (Color)Application.Current.Resources[key]);
                }
                else if (Application.Current.Resources[key] is OnPlatform<Color>)
                {
                    res.Add(key, ((OnPlatform<Color>)Application.Current.Resources[key]).Android);
                }
            }
        }
    }
}
