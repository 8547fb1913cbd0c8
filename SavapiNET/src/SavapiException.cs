/*
 * Exception that carries a native SAVAPI status in Code, with Message built as "Status: " plus the
 * status name; a caller message is prepended with no separator.
 */
using System;

namespace SavapiNET
{
    public class SavapiException : Exception
    {
        private string message;

        public SavapiException(Status status)
        {
            Code = status;
            message = "Status: " + status;
        }

        public SavapiException(string message, Status status)
        {
            Code = status;
            this.message = message + "Status: " + status;
        }

        public override string Message
        {
            get { return message; }
        }

        public Status Code { get; set; }
    }
}
