// Stands in for the office's sales server: the program's entry point and the ORB's server side,
// which accepts the devices' connections on 127.0.0.1 and hands their calls to a RemoteObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using org.fg.sORB;

namespace Serwer
{
    public class SerwerOrb
    {
        TcpListener nasluch;
        Magazyn magazyn;

        /// <summary>
        /// Listens at once on 127.0.0.1:port (0 takes a free port, see Port).
        /// </summary>
        public SerwerOrb(Magazyn magazyn, int port)
        {
            this.magazyn = magazyn;
            nasluch = new TcpListener(IPAddress.Loopback, port);
            nasluch.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)nasluch.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Accepts connections, each on its own thread, until Zatrzymaj.
        /// </summary>
        public void Obsluguj()
        {
            while (true)
            {
                TcpClient klient;
                try { klient = nasluch.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Polaczenie(klient)) { IsBackground = true }.Start();
            }
        }

        public void Zatrzymaj()
        {
            nasluch.Stop();
        }

        /// <summary>
        /// Serves one device's frames until it disconnects. A frame that cannot be read ends the
        /// connection after the answer; a failed call only gets the failure as its answer.
        /// </summary>
        void Polaczenie(TcpClient klient)
        {
            Dictionary<int, ObiektZdalny> obiekty = new Dictionary<int, ObiektZdalny>();
            int nastepny = 1;
            using (klient)
            {
                NetworkStream s = klient.GetStream();
                BinaryReader r = new BinaryReader(new BufferedStream(s));
                BinaryWriter w = new BinaryWriter(new BufferedStream(s));
                try
                {
                    while (true)
                    {
                        byte rodzaj = r.ReadByte();
                        object wynik = null;
                        bool przeczytana = false;
                        try
                        {
                            if (rodzaj == Protokol.Utworz)
                            {
                                string typ = r.ReadString();
                                przeczytana = true;
                                if (!typ.Split(',')[0].EndsWith(".RemoteObject")) throw new TypeLoadException("Nieznany typ obiektu: " + typ);
                                obiekty[nastepny] = new ObiektZdalny(magazyn);
                                wynik = nastepny++;
                            }
                            else
                            {
                                int id = r.ReadInt32();
                                string metoda = rodzaj == Protokol.Wywolaj ? r.ReadString() : null;
                                object arg = metoda != null ? Protokol.Czytaj(r) : null;
                                string klucz = metoda != null ? (string)Protokol.Czytaj(r) : null;
                                przeczytana = true;
                                if (!obiekty.ContainsKey(id)) throw new InvalidOperationException("Nieznany obiekt " + id);
                                if (metoda != null) wynik = obiekty[id].Wywolaj(metoda, arg, klucz);
                                else obiekty.Remove(id);
                            }
                        }
                        catch (IOException) { throw; }
                        catch (Exception e)
                        {
                            w.Write(Protokol.Blad);
                            w.Write(e.Message);
                            w.Flush();
                            if (!przeczytana) return;
                            continue;
                        }
                        w.Write(Protokol.OK);
                        Protokol.Zapisz(w, wynik);
                        w.Flush();
                    }
                }
                catch (Exception) { }
            }
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Użycie: mono Serwer.exe port [plik danych] [katalog poczty]");
                return 1;
            }
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            Magazyn m = Magazyn.Wczytaj(args.Length > 1 ? args[1] : Path.Combine(katalog, "dane.txt"),
                args.Length > 2 ? args[2] : Path.Combine(katalog, "poczta"));
            m.CzytajStan(Path.Combine(katalog, "stan.dat"));
            SerwerOrb serwer = new SerwerOrb(m, port);
            Console.WriteLine("Serwer słucha na 127.0.0.1:" + serwer.Port);
            serwer.Obsluguj();
            return 0;
        }
    }
}
