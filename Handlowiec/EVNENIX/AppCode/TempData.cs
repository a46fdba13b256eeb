/*
 * Holds login state in static fields shared across the application: a blocked flag, a can-log-in
 * flag and a password. It also declares two exception types, one for a failed login and one for a
 * call that only works online.
 */
using System;

namespace EVNENIX.AppCode
{
    /// <summary>
    /// Statyczna klasa przechowująca dane używane przez formularze
    /// </summary>
    public static class TempData
    {
        static bool blocked = false;
        static bool canLogIn = false;
        static string password ;

        public static bool CanLogIn
        {
            get { return canLogIn; }
            set { canLogIn = value; }
        }

        public static bool Blocked
        {
            get { return blocked; }
            set { blocked = value; }
        }

        public static string Password
        {
            get { return password; }
            set { password = value; }
        }

    }

    public class LoginException : Exception
    {
        public LoginException() : base() { }
    }

    public class NotAvaibleOfflineException : Exception
    {
        public NotAvaibleOfflineException() : base() { }
        public NotAvaibleOfflineException(string message) : base(message) { }
    }
}
