using System;

namespace ARC.Core.BusinessLayer.EndOfLife
{
    /// <summary>
    /// App handler exception.
    /// </summary>
    public class AppHandlerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.AppHandlerException"/> class.
        /// </summary>
        public AppHandlerException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.AppHandlerException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        public AppHandlerException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.AppHandlerException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="exception">Exception.</param>
        public AppHandlerException(string message, Exception exception) : base(message, exception) { }
    }
}
