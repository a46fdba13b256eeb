/*
 * Gives forms one entry point for product lookups, details, stock changes and photos, combining
 * the server connection gtConn with the local store tapi. Public methods either call tapi directly
 * or pass a Functions value and arguments to the inherited Run, which reaches RunOnline or
 * RunOffline here. Those methods unpack the argument array by position, so each caller's packing
 * order must match the indexes they read. Online detail lookups first copy the product into the
 * local store and then read it back from there. PobierzNoweDaneTowaru applies one server-side
 * change at a time to the local data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Obiekty;
using SubiektGTMobile.localDB;
using System.Drawing;
using EVNENIX.AppCode;

namespace SubiektGTMobile.AppCode
{
    public class TowarAPI : RunFunction
    {
        public TowarAPI(SubiektGTConnection gtConn, ConnProvider cp)
            : base(gtConn,cp)
        {
            // Binds tapi to the shared LocalDatabase.Towary instance used for the local reads and
            // writes below.
            tapi = SubiektGTMobile.localDB.LocalDatabase.Towary;
        }

        public ArrayList FindTowar(string symbolNazwa, int rodzaj, int grupa, string opis, 
            bool nieZerowe, int poziomCen,
            bool brutto, int liczbaElementowWyniku)
        {
            // Arguments are packed at indexes 0 to 7. RunOnline passes index 7, the result limit,
            // to gtConn.FindTowar ahead of nieZerowe. Offline this method returns null.
            return (ArrayList)this.Run(Functions.FindTowar,
                symbolNazwa, rodzaj, grupa, opis, nieZerowe,poziomCen,brutto, liczbaElementowWyniku);
        }

        public DataTable FindTowarLocal(string symbolNazwa, int rodzaj, int grupa, string opis,
            bool nieZerowe, bool dzielZapytanie, out bool ucieto, bool instynkt, int poziomCen,
            bool brutto)
        {
            // Searches only the local database. ucieto is set by tapi.FindTowar, and nothing here
            // falls back to the server.
            return tapi.FindTowar(symbolNazwa, rodzaj, grupa, opis, nieZerowe, dzielZapytanie, out ucieto, 
                instynkt, poziomCen,
                brutto);
        }

        public ArrayList FindTowarInstynkt(string klucz, bool nieZerowe, int poziomCen,
            bool brutto,int liczbaElementowWyniku)
        {
            // The fixed 20 goes at index 1 and the result limit at index 2, matching how RunOnline
            // unpacks them. Offline the call returns null.
            return (ArrayList)Run(Functions.FindTowarInstynkt, klucz,20,liczbaElementowWyniku, nieZerowe,poziomCen
                ,brutto);
        }

        public DataTable GetMoreTowar(int porcja)
        {
            // Online this reaches GetMoreTowarLocal. RunOffline has no case for it, so offline it
            // throws NotAvaibleOfflineException.
            return (DataTable)Run(Functions.GetMoreTowar, porcja);
        }


        /// <summary>
        /// Podaje podstawowe informacje o towarze
        /// </summary>
        /// <param name="id">Id towaru</param>
        /// <param name="fromLocalDatabase">Czy wyszukiwać w lokalnej bazie danych?
        /// Jeśli nie, lub już nie, używany jest serwer
        /// </param>
        /// <returns></returns>
        public Towar ViewTowarDetails(int id, bool fromLocalDatabase)
        {
            // Any exception from the local lookup, and any null result, falls through to Run.
            // Online, Run syncs the product from the server; offline, it reads tapi again.
            if (fromLocalDatabase)
            {
                try
                {
                    Towar towar = tapi.ViewTowarDetails(id);
                    if (towar != null)
                        return towar;
                }
                catch
                {
                   // wyciszone wyjątki: przeszukiwane są też inne źródła
                }
            }
                return (Towar)this.Run(Functions.ViewTowarDetails, id);
        }

        public Towar ZwrocDaneTowaru(string barCode)
        {
            // A result of -1 is treated as no product for this barcode. A found id is read with
            // fromLocalDatabase false, so the lookup goes through Run.
            int towarId  = (int)this.Run(Functions.GetTowarId, barCode);
            if (towarId == -1)
                throw new Exception("Brak danych towaru o kodzie kreskowym " + barCode);
            else
                return ViewTowarDetails(towarId , false);
        }

        /// <summary>
        /// Daje listę towarów w ramach zestawu
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable ViewKompletDetails(int id)
        {
            return (DataTable)Run(Functions.ViewKompletDetails, id);
        }
        /// <summary>
        /// Zwraca listę towarów, które ostatnio pojawiły się w dokumencie wprowadzanym w programie
        /// </summary>
        /// <returns></returns>
        public DataTable GetLastTowary()
        {
            int historia_tw = Settings.Historia_Tw;
            bool nieZerowe = Settings.TowarFind_nieZerowe;
            // The cutoff is today's midnight minus Historia_Tw days; for example, 7 on the 10th
            // gives the 3rd at 00:00.
            return tapi.FindLastUsed(DateTime.Today.Subtract(new TimeSpan(historia_tw,0,0,0) ),
                nieZerowe);
        }

        public void UpdateTwAccessTimestamp(int kh_id)
        {
            tapi.UpdateAccessTimestamp(kh_id);
        }

        public void ClearTwAccessTimestamps()
        {
            tapi.ClearLastAccessTimestamps();
        }

        #region Metody prywatne
        private DataTable GetMoreTowarLocal(int porcja)
        {
            // Takes the next portion of results from the server and lets tapi.UwzglednijBufor
            // adjust it. When thumbnails are enabled, it adds empty miniatury and zdjeciePobrane
            // columns.
            DataTable tw = gtConn.GetMoreTowar(porcja);

            tapi.UwzglednijBufor(tw);

            if (Settings.Grid_PokazMiniatury)
            {
                tw.Columns.Add("miniatury", typeof(Bitmap));
                tw.Columns.Add("zdjeciePobrane", typeof(bool));
            }
            return tw;
        }

        /// <summary>
        /// Pobiera towar bezpośrednio na serwerze
        /// </summary>
        /// <param name="tw_Id"></param>
        /// <returns></returns>
        private Towar viewTowarDetails(int tw_Id)
        {
            // Syncing first means the local read below sees the server's current data. A sync
            // error surfaces as an exception.
            SynchronizujTowar(tw_Id);
            return tapi.ViewTowarDetails(tw_Id);
        }

        private void SynchronizujTowar(int tw_Id)
        {
            // A product already stored locally is only refreshed, through PobierzNoweDaneTowaru
            // with automatic confirmation. A non-empty Blad becomes an exception.
            if (tapi.JestLokalnie(tw_Id))
            {
                {
                    TowarSyncInfo tsi = PobierzNoweDaneTowaru(tw_Id, true,null);
                    if (!string.IsNullOrEmpty(tsi.Blad))
                    {
                        throw new Exception(tsi.Blad);
                    }
                }
            }
            else
            {
                // For a product not yet stored, the full record is fetched and added. For Rodzaj
                // 8, its component list from ViewKompletDetails is stored too.
                Towar towar = gtConn.ViewTowarDetails(tw_Id);
                tapi.AddTowar(towar);

                if (towar.Rodzaj == 8)
                {
                    tapi.AddKompletDetails(tw_Id, gtConn.ViewKompletDetails(tw_Id));
                }
            }
        }


        public TowarSyncInfo PobierzNoweDaneTowaru(int? tw_Id,bool potwierdzAutomatycznieZmiane,TowarSyncInfo potwierdzZmiane)
        {
            // With tw_Id set, this asks whether that product changed. Without it, it asks the
            // server for the next product awaiting update, passing potwierdzZmiane.
            TowarSyncInfo si = (TowarSyncInfo)OdpalMetodeOnline(delegate()
            {
                if (tw_Id.HasValue)
                    return gtConn.SprawdzCzyBylaZmianaTw(tw_Id.Value);
                else
                    return gtConn.ZwrocTowarDoAktualizacji(potwierdzZmiane);
            });
            // Nothing is applied when the server returned nothing, signalled koniecZmian or
            // reported an error; si is then returned as received.
            if (si != null 
                && si != null && si.TypZmiany != (int)TowarSyncInfo.RodzajZmianyEnum.koniecZmian
                && string.IsNullOrEmpty(si.Blad))
            {
                try
                {
                    switch ((TowarSyncInfo.RodzajZmianyEnum)si.TypZmiany)
                    {
                        case TowarSyncInfo.RodzajZmianyEnum.nowyLubZmieniony:
                            int towarId = si.Towar.id;
                            // Updates the product if it is already stored locally and inserts it
                            // otherwise. Rodzaj 8 components are fetched again in both cases.
                            if (tapi.JestLokalnie(towarId))
                            {
                                tapi.UpdateTowar(si.Towar);
                            }
                            else
                            {
                                tapi.AddTowar(si.Towar);
                            }

                            if (si.Towar.Rodzaj == 8)
                            {
                                tapi.AddKompletDetails(towarId, gtConn.ViewKompletDetails(towarId));
                            }
                            break;
                        case TowarSyncInfo.RodzajZmianyEnum.zmianaIlosci:
                            // Only the available and reserved quantities change; the rest of the
                            // local record stays as it is.
                            tapi.SetStany(si.Towar.id, si.Towar.IloscDostepna, si.Towar.IloscZarezerwowana);
                            break;
                        case TowarSyncInfo.RodzajZmianyEnum.usuniety:
                            tapi.UsunTowar(si.Towar.id);
                            break;
                    }


                    // Confirmation sits after the switch, so PotwierdzAktualizacje is skipped
                    // whenever applying the change throws.
                    if (potwierdzAutomatycznieZmiane)
                    {
                         OdpalMetodeOnline(delegate()
                            {
                                gtConn.PotwierdzAktualizacje(si.Id, si.NrZmiany);
                            },false);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions raised in the block above are returned in Blad instead of being
                    // thrown, so callers must check Blad.
                    si.Blad = ex.ToString();
                }
            }
            return si;
        }

        private DataTable ViewKompletDetailsLocal(int id)
        {

            // Fetches the component list from the server and caches it in tapi before returning
            // it.
            DataTable tw = gtConn.ViewKompletDetails(id);
            tapi.AddKompletDetails(id, tw);
            return tw;
        }
        #endregion
        #region RunFunctions implementation

        protected override object RunOnline(Functions Functions,params object[] p)
        {
            // Each case casts p by position, so a missing or wrongly typed argument fails with an
            // index or cast exception.
            switch (Functions)
            {
                case Functions.ViewKompletDetails:  return ViewKompletDetailsLocal((int)p[0]);
                case Functions.FindTowar:
                    return gtConn.FindTowar(
                        (string)p[0], (int)p[1], (int)p[2], (string)p[3], (int)p[7], (bool)p[4], 
                        (int)p[5], (bool)p[6]);
                case Functions.FindTowarInstynkt:
                    return gtConn.FindTowarInstynkt((string)p[0], (int)p[1],(int)p[2], (bool)p[3],(int)p[4], (bool)p[5]);
                case Functions.GetMoreTowar: return GetMoreTowarLocal((int)p[0]);
                case Functions.ViewTowarDetails: return viewTowarDetails((int)p[0]);
                case Functions.GetTowarId: return gtConn.ZwrocIdTowaru((string)p[0]);
                default: throw new Exception("Funkcja nie została zaimplementowana w wersji online");
            }
        }

        protected override Object RunOffline(Functions Functions, params object[] p)
        {
            // FindTowar and FindTowarInstynkt return null offline instead of throwing. Other
            // unlisted functions, such as GetMoreTowar, throw NotAvaibleOfflineException.
            switch (Functions)
            {
                case Functions.ViewKompletDetails: return tapi.ViewKompletDetails((int)p[0]);
                case Functions.FindTowar: return null;
                case Functions.FindTowarInstynkt: return null;
                case Functions.ViewTowarDetails: return tapi.ViewTowarDetails((int)p[0]);
                case Functions.GetTowarId: return tapi.GetTwId((string)p[0]);
                default: throw new NotAvaibleOfflineException("Funkcja dostępna tylko w trybie on-line");
        	}

        }

        #endregion
        private TowaryLocal tapi;


        public System.Drawing.Bitmap PokazZdjecie(int p, bool miniatura)
        {
            return tapi.ZwrocZdjecieTowaru(p,false);
        }

        public ZmianaZdjecia ZwrocZmianeZdjecia(int? towarId, int? zdjecieId)
        {
            int wysokosc = -1;
            int szerokosc = -1;
            // The requested photo size is the primary screen minus scaled margins. At 240x320 with
            // a ScaleFactor of 1, this asks for 234 wide by 234 high.
            wysokosc = (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 86 * PDA.ScaleFactor);
            szerokosc = (int)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 6 * PDA.ScaleFactor);

            return (ZmianaZdjecia)OdpalMetodeOnline(
                delegate()
                {
                    // Without towarId, the server picks the next photo awaiting update. With
                    // towarId, zdjecieId must also have a value, because casting a null int?
                    // throws InvalidOperationException.
                    return !towarId.HasValue ?
                        gtConn.ZwrocZdjecieDoAktualizacji(szerokosc, wysokosc)
                        :
                        gtConn.ZwrocZmianeZdjecia((int)towarId, (int)zdjecieId, szerokosc, wysokosc);
                });
        }



        public Dictionary<int,Bitmap> ZwrocMiniatury(List<int> idy)
        {
            return tapi.ZwrocMiniatury(idy);
        }

        public void UzupelniDanePozycji(ArrayList pozycje)
        {
            try
            {
                // Positions that already hold a Towar are skipped. The rest are grouped by TowarId
                // so each product is fetched once; for example, positions with ids 5, 5 and 9
                // cause two lookups.
                Dictionary<int, List<Pozycja>> cos = new Dictionary<int, List<Pozycja>>();//na wypadek seufy danych z tego samego towaru
                foreach (Pozycja pp in pozycje)
                {
                    if (pp.Towar == null)
                    {
                        if (!cos.ContainsKey(pp.TowarId))
                        {
                            cos[pp.TowarId] = new List<Pozycja>();
                        }
                        cos[pp.TowarId].Add(pp);
                    }
                }

                foreach (int tw_id in cos.Keys)
                {
                    // The local store is tried first only when it reports the product as present;
                    // otherwise Run is used directly.
                    Towar tw = ViewTowarDetails(tw_id, localDB.LocalDatabase.Towary.JestLokalnie(tw_id));
                    foreach (Pozycja pp in cos[tw_id])
                    {
                        pp.Towar = tw;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped as a plain Exception carrying only the inner message.
                // Positions filled before the failure keep their Towar.
                throw new Exception("Błąd przy pobieraniu danych pozycji: " + ex.Message);
            }

        }
    }
}
