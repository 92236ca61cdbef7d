using Newtonsoft.Json;
using System;
using System.Net;

namespace ARC.Mobile.DataClasses {
    /// <summary>
    /// Object that holds information about a HTTP status code and its message.
    /// </summary>
    internal class CustomStatusCodeMessage {

        /// <summary>
        /// HTTP status code that the header and message below belong to.
        /// </summary>
        public HttpStatusCode StatusCode
        { get; set; }
        public string Header
        { get; set; }

        public string Message
        { get; set; }
    }
}
