/*
 * Lets JavaScript in an Android WebView read the app version: it subclasses Java.Lang.Object, as
 * WebView bridge objects must, and exposes GetAppVersion through the Export and
 * JavascriptInterface attributes, forwarding to ApplicationUtils.GetAppVersion.
 */
using System;
using Android.Webkit;
using Android.Content;
using Java.Interop;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
    public class JsVersionInterface : Java.Lang.Object
    {
        #region variables
        Context _context;
        #endregion variables

        #region Constructor
        public JsVersionInterface(Context context)
        {
            _context = context;
        }
        #endregion Constructor

        #region Interface
        [Export]
        [JavascriptInterface]
        public string GetAppVersion()
        {
            return ApplicationUtils.GetAppVersion();
        }
        #endregion Interface
    }
}
