/*
 * Exception for API failures. The two-string constructor builds its message as code, colon,
 * message and keeps both parts for ErrorCode and ErrorMsg.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Top.Api
{
    public class TopException : Exception
    {
        public TopException() { }
        public TopException(string message) : base(message) { }
        protected TopException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public TopException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// For example, ("E1", "bad id") gives the message "E1:bad id". The other constructors
        /// leave ErrorCode and ErrorMsg null.
        /// </summary>
        public TopException(string errorCode, string errorMsg)
            : base(errorCode + ":" + errorMsg)
        {
            this.errorCode = errorCode;
            this.errorMsg = errorMsg;
        }
        private string errorCode;

        public string ErrorCode
        {
            get { return errorCode; }
        }
        private string errorMsg;

        public string ErrorMsg
        {
            get { return errorMsg; }
        }
    }
}
