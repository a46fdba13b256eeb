/*
 * Keeps the server connection and session settings in static fields: address, port, role, database
 * GUID, warehouse id, version and flags. It saves them to ServerSet.dat under PDA.Path with a
 * BinaryWriter. Load reads the file field by field in the exact order Save writes it and falls
 * back to defaults when the file is missing or too short. Load then always calls Save, so the file
 * is rewritten in the full current layout. HasData and GUIDCorrect check the loaded values.
 */
using System;
using System.IO;

namespace EVNENIX.AppCode
{
    public static class UserInfo
    {
        private static string role;
        private static string ip;
        private static int port = 0;
        private static int magID = 0;
        private static string databaseGUID = "";
        private static bool emailOK = false, beta;
        private static string wersja = "";
        private static bool slownikiIparametryOK = false;
        private static int wymusSynchronizacjePoDniach = 0;

        public static int WymusSynchronizacjePoDniach
        {
          get { return UserInfo.wymusSynchronizacjePoDniach; }
          set { UserInfo.wymusSynchronizacjePoDniach = value; }
        }

        public static int MagID
        {
            get { return UserInfo.magID; }
            set { UserInfo.magID = value; }
        }
        public static bool Beta
        {
            get { return UserInfo.beta; }
            set { UserInfo.beta = value; }
        }

        
        public static string WersjaProgramu
        {
            get { return UserInfo.wersja; }
            set { UserInfo.wersja = value; }
        }
        public static string DataBaseGUID
        {
            get { return UserInfo.databaseGUID; }
            set { UserInfo.databaseGUID = value; }
        }
        public static int Port
        {
            get { return UserInfo.port; }
            set { UserInfo.port = value; }
        }
        public static string IP
        {
            get { return UserInfo.ip; }
            set { UserInfo.ip = value; }
        }
        public static bool EmailOK
        {
            get { return emailOK; }
            set { emailOK = value; }
        }

        public static bool SlownikiIParametryOK
        {
            get { return slownikiIparametryOK; }
            set { slownikiIparametryOK = value; }
        }

        public static string Role
        {
            get { return role; }
            set { role = value; }
        }

        public static void Save()
        {
            // FileMode.Create truncates any existing file. The write order here is the whole file
            // format, because fields carry no names or markers, so it must stay in step with Load.
            BinaryWriter writer = new BinaryWriter(new FileStream(PDA.Path + "\\ServerSet.dat", FileMode.Create));
            writer.Write(ip);
            writer.Write(port);
            writer.Write(role);
            writer.Write(slownikiIparametryOK);
            writer.Write(databaseGUID);
            writer.Write(magID);
            writer.Write(emailOK);
            writer.Write(wersja);
            writer.Write(beta);
            writer.Write(wymusSynchronizacjePoDniach);
            writer.Close();
        }

        public static void Load()
        {
            if (File.Exists(PDA.Path + "\\ServerSet.dat"))
            {
                BinaryReader reader = new BinaryReader(new FileStream(PDA.Path + "\\ServerSet.dat", FileMode.Open));
                try
                {
                    ip = reader.ReadString();
                    port = reader.ReadInt32();
                    role = reader.ReadString();
                    slownikiIparametryOK = reader.ReadBoolean();
                    databaseGUID = reader.ReadString();
                    magID = reader.ReadInt32();
                    // The three fields after magID have their own try. If the file ends before
                    // them, the first six values are kept and these three get defaults, with the
                    // version set to 1.00.00.
                    try
                    {
                        emailOK = reader.ReadBoolean();
                        wersja = reader.ReadString();
                        beta = reader.ReadBoolean();
                    }
                    catch (Exception)
                    {
                        emailOK = false;
                        wersja = "1.00.00";
                        beta = false;
                    }
                    try
                    {
                        // Any failure here is ignored, so a file that stops before this field
                        // leaves the day count at its current in-memory value.
                        wymusSynchronizacjePoDniach = reader.ReadInt32();
                    }
                    catch { }
                }
                catch (Exception)
                {
                    // Reached when one of the first six fields cannot be read. Every value except
                    // the day count is reset to an empty or zero default.
                    ip = "";
                    port = 0;
                    role = "";
                    slownikiIparametryOK = false;
                    databaseGUID = "";
                    magID = 0;
                    emailOK = false;
                    wersja = "1.00.00";
                    beta = false;
                }
                finally
                {
                    reader.Close();
                }
            }
            else
            {
                // With no file, the version and beta flag come from Globals instead of the 1.00.00
                // fallback used for unreadable files. The Save below then creates the file.
                ip = "";
                port = 0;
                role = "";
                slownikiIparametryOK = false;
                databaseGUID = "";
                emailOK = false;
                wersja = Globals.WersjaKlienta;
                beta = Globals.Beta;
            }
            Save();
        }
        public static bool HasData()
        {
            // True only for a non-empty IP and a port from 1 to 64999; for example, port 65000
            // gives false.
            return ip != null 
                && ip.Length > 0
                && port > 0 
                && port < 65000;
        }

        public static bool GUIDCorrect(string newGUID)
        {
            // An empty stored GUID accepts any database. Once a GUID is stored, newGUID must match
            // it exactly, using case-sensitive string equality.
            return (databaseGUID.Length == 0 || databaseGUID.Equals(newGUID));
        }

    }
}
