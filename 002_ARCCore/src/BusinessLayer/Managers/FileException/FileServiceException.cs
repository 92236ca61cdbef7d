using System;
using System.IO;

namespace ARC.Core.BusinessLayer.Managers.FileException
{
    /// <summary>
    /// File service exception.
    /// </summary>
    public class FileServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.Managers.FileException.FileServiceException"/> class.
        /// </summary>
        public FileServiceException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.Managers.FileException.FileServiceException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        public FileServiceException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.Managers.FileException.FileServiceException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="exception">Exception.</param>
        public FileServiceException(string message, Exception exception) : base(message, exception) { }
    }    
}
