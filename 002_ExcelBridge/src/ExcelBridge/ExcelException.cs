/*
 * Two serializable exception types: ExcelException for general Excel failures, and the internal
 * InvalidNameException, an ArgumentOutOfRangeException that also carries the rejected name string
 * in a public field.
 */
using System;
using System.Runtime.Serialization;

namespace ExcelBridge
{
    [Serializable]
    public class ExcelException : Exception
    {
        public ExcelException()
        {
        }

        public ExcelException(string message)
            : base(message)
        {
        }

        public ExcelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ExcelException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    internal class InvalidNameException : ArgumentOutOfRangeException
    {
        /// <summary>
        /// Set from the first string argument by each constructor that takes one. The parameterless
        /// and serialization constructors leave it null.
        /// </summary>
        public readonly string Name;

        public InvalidNameException()
        {
        }

        /// <summary>
        /// The base parameter name is always the literal "name", not the value passed in; that
        /// value is kept only in Name.
        /// </summary>
        public InvalidNameException(string name) : base(nameof(name))
        {
            Name = name;
        }

        public InvalidNameException(string name, Exception innerException) : base(nameof(name), innerException)
        {
            Name = name;
        }

        public InvalidNameException(string name, string message) : base(nameof(name), message)
        {
            Name = name;
        }

        /// <summary>
        /// Unlike the two-string overload, this one passes message as the base message and sets no
        /// parameter name.
        /// </summary>
        public InvalidNameException(string name, string message, Exception innerException) : base(message, innerException)
        {
            Name = name;
        }

        protected InvalidNameException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
