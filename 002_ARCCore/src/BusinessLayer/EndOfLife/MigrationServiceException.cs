using System;

namespace ARC.Core.BusinessLayer.EndOfLife
{
    /// <summary>
    /// Migration service exception.
    /// </summary>
    public class MigrationServiceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.MigrationServiceException"/> class.
        /// </summary>
        public MigrationServiceException() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.MigrationServiceException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        public MigrationServiceException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ARC.Core.BusinessLayer.EndOfLife.MigrationServiceException"/> class.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="exception">Exception.</param>
        public MigrationServiceException(string message, Exception exception) : base(message, exception) { }
    }
}
