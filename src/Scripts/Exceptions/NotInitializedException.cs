using System;
using System.Runtime.Serialization;

namespace CalriTro.Scripts
{
    /// <summary>
    /// The exception that is thrown when something is used before it has been initialized.
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public class NotInitializedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        public NotInitializedException()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public NotInitializedException(string message) : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public NotInitializedException(string message, Exception inner) : base(message, inner)
        { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NotInitializedException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected NotInitializedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
