// Stands in for the outside ORB library's client (org.fg.sORB.ORBClient): one TCP connection to
// the server, over which remote objects are created and called.
using System;
using System.IO;
using System.Net.Sockets;

namespace org.fg.sORB
{
    public class ORBClient
    {
        private TcpClient tcp;
        private BinaryReader czytnik;
        private BinaryWriter pisarz;
        private object blokada = new object();

        /// <summary>
        /// Connects at once; throws when nothing answers at host:port.
        /// </summary>
        public ORBClient(string host, int port)
        {
            tcp = new TcpClient(host, port);
            // A frame goes out in one piece (buffered, flushed at its end).
            NetworkStream s = tcp.GetStream();
            czytnik = new BinaryReader(new BufferedStream(s));
            pisarz = new BinaryWriter(new BufferedStream(s));
        }

        /// <summary>
        /// Asks the server for a new object of the type named (assembly-qualified name);
        /// throws when the server does not know it.
        /// </summary>
        public ORBObject createRemoteObject(string typeName)
        {
            int id = (int)Wyslij(Protokol.Utworz, w => w.Write(typeName));
            return new ORBObject(this, id);
        }

        public void disConnect()
        {
            tcp.Close();
        }

        /// <summary>
        /// Sends one frame and reads the answer. A failure reported by the server's ORB, like a
        /// broken connection, comes out as an exception.
        /// </summary>
        internal object Wyslij(byte rodzaj, Action<BinaryWriter> tresc)
        {
            lock (blokada)
            {
                pisarz.Write(rodzaj);
                tresc(pisarz);
                pisarz.Flush();
                if (czytnik.ReadByte() == Protokol.Blad)
                    throw new Exception(czytnik.ReadString());
                return Protokol.Czytaj(czytnik);
            }
        }
    }
}
