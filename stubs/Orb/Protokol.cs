// Stands in for the wire format of the outside ORB library (org.fg.sORB): how calls and the
// objects they carry travel between the program and its server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace org.fg.sORB
{
    /// <summary>
    /// Frames and serialization. The client sends a frame (Utworz, Wywolaj, Zwolnij); the server
    /// answers with byte OK and an object, or Blad and a text. The program's classes are not
    /// [Serializable], so they go field by field (reflection); a DataTable goes as XML with schema.
    /// </summary>
    public static class Protokol
    {
        public const byte Utworz = 1, Wywolaj = 2, Zwolnij = 3;
        public const byte OK = 0, Blad = 1;

        const byte tNull = 0, tString = 1, tInt = 2, tLong = 3, tBool = 4, tByte = 5, tDecimal = 6,
            tData = 7, tBajty = 8, tLista = 9, tSlownik = 10, tTabela = 11, tObiekt = 12;

        static readonly Dictionary<string, Type> typy = new Dictionary<string, Type>();

        public static void Zapisz(BinaryWriter w, object o)
        {
            if (o == null) { w.Write(tNull); return; }
            Type t = o.GetType();
            if (o is string) { w.Write(tString); w.Write((string)o); }
            else if (o is int) { w.Write(tInt); w.Write((int)o); }
            else if (o is long) { w.Write(tLong); w.Write((long)o); }
            else if (o is bool) { w.Write(tBool); w.Write((bool)o); }
            else if (o is byte) { w.Write(tByte); w.Write((byte)o); }
            else if (o is decimal) { w.Write(tDecimal); w.Write((decimal)o); }
            else if (o is DateTime) { w.Write(tData); w.Write(((DateTime)o).ToBinary()); }
            else if (o is byte[])
            {
                byte[] b = (byte[])o;
                w.Write(tBajty); w.Write(b.Length); w.Write(b);
            }
            else if (o is DataTable)
            {
                DataTable tabela = (DataTable)o;
                // WriteXml needs a table name.
                if (String.IsNullOrEmpty(tabela.TableName))
                {
                    tabela = tabela.Copy();
                    tabela.TableName = "Tabela";
                }
                StringWriter sw = new StringWriter();
                tabela.WriteXml(sw, XmlWriteMode.WriteSchema);
                w.Write(tTabela); w.Write(sw.ToString());
            }
            else if (o is IList)
            {
                IList lista = (IList)o;
                w.Write(tLista); w.Write(NazwaTypu(t)); w.Write(lista.Count);
                foreach (object e in lista) Zapisz(w, e);
            }
            else if (o is IDictionary)
            {
                IDictionary slownik = (IDictionary)o;
                w.Write(tSlownik); w.Write(NazwaTypu(t)); w.Write(slownik.Count);
                foreach (DictionaryEntry e in slownik) { Zapisz(w, e.Key); Zapisz(w, e.Value); }
            }
            else if (t.IsClass && t.Assembly != typeof(object).Assembly)
            {
                List<FieldInfo> pola = Pola(t);
                w.Write(tObiekt); w.Write(NazwaTypu(t)); w.Write(pola.Count);
                foreach (FieldInfo p in pola)
                {
                    w.Write(p.Name);
                    Zapisz(w, p.GetValue(o));
                }
            }
            else
                throw new NotSupportedException("ORB: nie można przesłać typu " + t.FullName);
        }

        public static object Czytaj(BinaryReader r)
        {
            byte znacznik = r.ReadByte();
            switch (znacznik)
            {
                case tNull: return null;
                case tString: return r.ReadString();
                case tInt: return r.ReadInt32();
                case tLong: return r.ReadInt64();
                case tBool: return r.ReadBoolean();
                case tByte: return r.ReadByte();
                case tDecimal: return r.ReadDecimal();
                case tData: return DateTime.FromBinary(r.ReadInt64());
                case tBajty: return r.ReadBytes(r.ReadInt32());
                case tTabela:
                    {
                        DataTable tabela = new DataTable();
                        tabela.ReadXml(new StringReader(r.ReadString()));
                        return tabela;
                    }
                case tLista:
                    {
                        IList lista = (IList)Activator.CreateInstance(Typ(r.ReadString()));
                        int n = r.ReadInt32();
                        for (int i = 0; i < n; i++) lista.Add(Czytaj(r));
                        return lista;
                    }
                case tSlownik:
                    {
                        IDictionary slownik = (IDictionary)Activator.CreateInstance(Typ(r.ReadString()));
                        int n = r.ReadInt32();
                        for (int i = 0; i < n; i++)
                        {
                            object klucz = Czytaj(r);
                            slownik[klucz] = Czytaj(r);
                        }
                        return slownik;
                    }
                case tObiekt:
                    {
                        Type t = Typ(r.ReadString());
                        // No constructor runs: every field comes from the stream.
                        object o = FormatterServices.GetUninitializedObject(t);
                        Dictionary<string, FieldInfo> pola = new Dictionary<string, FieldInfo>();
                        foreach (FieldInfo p in Pola(t)) pola[p.Name] = p;
                        int n = r.ReadInt32();
                        for (int i = 0; i < n; i++)
                        {
                            string nazwa = r.ReadString();
                            object wartosc = Czytaj(r);
                            FieldInfo p;
                            if (pola.TryGetValue(nazwa, out p)) p.SetValue(o, wartosc);
                        }
                        return o;
                    }
                default:
                    throw new InvalidDataException("ORB: nieznany znacznik " + znacznik);
            }
        }

        /// <summary>
        /// Instance fields of the class and its bases; a base field hidden by a field of the same
        /// name further down is left out.
        /// </summary>
        static List<FieldInfo> Pola(Type t)
        {
            List<FieldInfo> pola = new List<FieldInfo>();
            HashSet<string> nazwy = new HashSet<string>();
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo p in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (nazwy.Add(p.Name)) pola.Add(p);
            return pola;
        }

        static string NazwaTypu(Type t)
        {
            return t.FullName + ", " + t.Assembly.GetName().Name;
        }

        static Type Typ(string nazwa)
        {
            lock (typy)
            {
                Type t;
                if (!typy.TryGetValue(nazwa, out t))
                {
                    t = Type.GetType(nazwa);
                    if (t == null)
                    {
                        string pelna = nazwa.Substring(0, nazwa.LastIndexOf(','));
                        foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                            if ((t = a.GetType(pelna)) != null) break;
                    }
                    if (t == null) throw new TypeLoadException("ORB: nieznany typ " + nazwa);
                    typy[nazwa] = t;
                }
                return t;
            }
        }
    }
}
