// Stands in for the outside ORB library's remote object handle (org.fg.sORB.ORBObject).
using System;

namespace org.fg.sORB
{
    public class ORBObject
    {
        private ORBClient klient;
        private int id;

        internal ORBObject(ORBClient klient, int id)
        {
            this.klient = klient;
            this.id = id;
        }

        public object invoke(string method, object arg)
        {
            return invokeLogOn(method, arg, null);
        }

        /// <summary>
        /// Like invoke, with a key the server checks before it runs the method.
        /// </summary>
        public object invokeLogOn(string method, object arg, string key)
        {
            return klient.Wyslij(Protokol.Wywolaj, w =>
            {
                w.Write(id);
                w.Write(method);
                Protokol.Zapisz(w, arg);
                Protokol.Zapisz(w, key);
            });
        }

        public void release()
        {
            klient.Wyslij(Protokol.Zwolnij, w => w.Write(id));
        }
    }
}
