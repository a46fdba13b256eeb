/*
 * Exception for errors during server calls, optionally carrying the server's Error object;
 * DataProvider rethrows one whose message is "Loguj".
 */
using System;

using serwer.test;

namespace EVNENIX.AppCode
{
    public class ServerException : Exception
    {
        private Error error;

        public Error SerwerError
        {
            get { return error; }
        }

        public ServerException(String message, Error error)
            : base(message)
        {
            this.error = error;
        }

        public ServerException(String message)
            : base(message)
        {
        }
    }
}
