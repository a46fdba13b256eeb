// Stands in for the server's message types (namespace serwer.test) that travel over the ORB
// between the program and its server.
using System;
using System.Collections;

namespace serwer.test
{
    /// <summary>
    /// A call's arguments in order. Id_pda and Tics (the session ticket) stay across clear(),
    /// so one Request serves a whole session.
    /// </summary>
    public class Request
    {
        private ArrayList argumenty = new ArrayList();

        public string Id_pda { get; set; }
        public long Tics { get; set; }

        public void addArgument(object arg)
        {
            argumenty.Add(arg);
        }

        /// <summary>
        /// Null past the last argument.
        /// </summary>
        public object getArgument(int index)
        {
            return index < argumenty.Count ? argumenty[index] : null;
        }

        public void clear()
        {
            argumenty.Clear();
        }
    }

    public class Response
    {
        private ArrayList argumenty = new ArrayList();

        public void addArgument(object arg)
        {
            argumenty.Add(arg);
        }

        public object getArgument(int index)
        {
            return argumenty[index];
        }
    }

    /// <summary>
    /// The server's answer when a call fails: its text and an id the program can look up.
    /// </summary>
    public class Error
    {
        public string Msg { get; set; }
        public int ErrorId { get; set; }

        public Error(int errorId, string msg)
        {
            ErrorId = errorId;
            Msg = msg;
        }
    }

    public class LoginRequest
    {
        public string Id_pda { get; set; }
        public string Id_pda_old { get; set; }
        public string Sha1Pass { get; set; }
    }

    public class LoginResponse
    {
        /// <summary>
        /// The session ticket; the program puts it into Request.Tics.
        /// </summary>
        public long Time { get; set; }
        public string GUID { get; set; }
        public int IdMagazynu { get; set; }
        public bool EmailOK { get; set; }
        public int CechaKh { get; set; }
        public int Blokada { get; set; }
        public string Rola { get; set; }
    }

    public class APPVersion
    {
        public string ProductVersion { get; set; }
        public bool NavireoKlient { get; set; }
        public bool ServerAllowConnection { get; set; }
        public bool SystemHandlowyZgodny { get; set; }
    }
}
