/*
 * Reads and writes Kontrahent records by combining the server connection gtC with the local table
 * kapi, and keeps the two copies in step. Searches go through the base class Run, which lands in
 * RunOnline or RunOffline below; lists of recent, VIP and unsynchronized records come only from
 * kapi. Saving routes on the id: an id of zero or below is created on the server and then every
 * local reference is re-keyed to the server id, while an existing id is first checked for
 * server-side changes and merged. If the server cannot be reached and the caller allows local
 * writes, the local copy is saved and left unsynchronized. Reading refreshes the local copy from
 * the server when possible and then always answers from kapi.
 */
using System;
using System.Collections;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile.localDB;

namespace SubiektGTMobile.AppCode
{
    public class KontrahentAPI : RunFunction
    {
        /// <summary>
        /// The server connection, the same object handed to the base class, used for every online
        /// call in this class.
        /// </summary>
        private SubiektGTConnection gtC;
        /// <summary>
        /// The local Kontrahent store, read once from LocalDatabase.Kontrahenci in the constructor;
        /// several methods below also reach LocalDatabase.Kontrahenci directly.
        /// </summary>
        private KontrahenciLocal kapi;

        public KontrahentAPI(SubiektGTConnection gtConn, ConnProvider cp)
            : base(gtConn, cp)
        {
            this.gtC = gtConn;
            this.kapi = SubiektGTMobile.localDB.LocalDatabase.Kontrahenci;
        }

        #region [ Wyszukiwanie ]

        /// <summary>
        /// Wyszukuje kontrahenta na serwerze po wartościach pól
        /// </summary>
        /// <param name="nazwa">nazwa kontrahenta</param>
        /// <param name="ulica">ulica</param>
        /// <param name="miejscowosc">miejscowość</param>
        /// <param name="NIP">nip</param>
        /// <param name="idGrupy">nr grupy</param>
        /// <returns></returns>
        public ArrayList FindKontrahent(string nazwa, string ulica, string miejscowosc, string NIP, int idGrupy, int idCechy, int liczbaStronWyniku)
        {
            // The seven arguments travel as an object array, and RunOnline casts them back by
            // position (p[0] to p[6]), so the order here and there must match. RunOffline returns
            // null for this function, so a caller can get null instead of a list.
            return (ArrayList)Run(Functions.FindKontrahent, nazwa, ulica, miejscowosc, NIP, idGrupy, idCechy, liczbaStronWyniku);
        }

        /// <summary>
        /// Searches only the local database, with no server call. ucieto is set by the local search
        /// itself.
        /// </summary>
        public System.Data.DataTable FindKontrahentLocal(string nazwa, string ulica, string miejscowosc, string NIP, int idGrupy, int idCechy, bool dzielZapytanie, out bool ucieto)
        {
            return SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.ZnajdzKontrahentow(nazwa, ulica, miejscowosc, NIP, idGrupy, idCechy, dzielZapytanie, out ucieto);
        }

        /// <summary>
        /// Wyszukuje kontrahenta po kluczu instynkt
        /// </summary>
        /// <param name="klucz">instynkt</param>
        /// <returns></returns>
        public ArrayList FindKontrahentInstynkt(string klucz, int liczbaStronWyniku)
        {
            // RunOnline forwards klucz and liczbaStronWyniku with a fixed 20 between them.
            // RunOffline returns null for this function.
            return (ArrayList)Run(Functions.FindKontrahentInstynkt, klucz, liczbaStronWyniku);
        }

        public System.Data.DataTable GetMoreKontrahents(int porcja, bool tylkoId)
        {
            // Goes through RunOnline to the private GetMoreKontrahent, which adds the "moi"
            // column. RunOffline has no case for it, so offline this throws
            // NotAvaibleOfflineException.
            return (System.Data.DataTable)Run(Functions.GetMoreKontrahent, porcja, tylkoId);
        }

        #endregion

        #region [ Zwracanie VIPów i ostatnio modyfikowanych ]

        public System.Data.DataTable GetLastKontrahents()
        {
            // The cutoff is midnight today minus Settings.Historia_Kh whole days. For example,
            // Historia_Kh = 7 gives midnight seven days ago, and that date is passed to the local
            // query.
            return kapi.ZwrocOstatnich(DateTime.Today.Subtract(new TimeSpan(Settings.Historia_Kh, 0, 0, 0)));
        }

        public System.Data.DataTable GetKeepKontrahents()
        {
            return kapi.ZwrocVIPow();
        }

        #endregion

        public System.Data.DataTable GetNiezsynchronizowani()
        {
            return kapi.ZwrocKontrahentowNiezsynchronizowanych();
        }

        public int JestVIPem(int khId)
        {
            // Returns an int rather than a bool; GetMoreKontrahent treats only the value 1 as VIP.
            return this.kapi.JestVIP(khId);
        }

        /// <summary>
        /// Oznacza lub odznacza kontrahenta jako VIP-a, pobierając jego dane jeżeli trzeba. Płata za przepustowość sieci.
        /// </summary>
        /// <param name="kh_id"></param>
        /// <param name="keep">Czy flaga ma zostać zaznczona? TRue - tak, false - nie</param>
        public void UstawFlageVIP(int kh_id, bool keep)
        {            
            // The local store throws ArgumentException when the record is not held locally.
            try
            {         
                kapi.UstawFlageVIP(kh_id, keep);
            } 
            catch (ArgumentException) // jeżeli nie znaleziono kontrahenta w bazie - pobieramy jego dane i ustawiamy flagę
            {
                // Only setting the flag needs the record. Clearing the flag on a missing record
                // does nothing. ZwrocDaneKontrahenta pulls the record from the server into kapi,
                // so the second call can find it. If that read fails, ZwrocDaneKontrahenta throws
                // and the exception leaves this method.
                if (keep)
                {
                    Obiekty.Kontrahent kh = this.ZwrocDaneKontrahenta(kh_id);
                    // When the server cannot be reached, the local read may still give null, and
                    // then the flag is not set.
                    if (kh != null)
                    {
                        kapi.UstawFlageVIP(kh_id, keep);
                    }
                }
            }
        }

        public void WyczyscCzasyDostepu()
        {
            kapi.WyczyscCzasyDostepu();
        }

        public void WyczyscVIPow()
        {
            kapi.WyczyscVIPow();
        }

        #region Metody z interfejsu

        private System.Data.DataTable GetMoreKontrahent(int porcja, bool tylkoId)
        {
            // Gets one batch from the server. The enrichment below runs only when full rows were
            // requested.
            System.Data.DataTable tbl = gtC.GetMoreKontrahent(porcja,tylkoId);
            if (!tylkoId)
            {
                // The new column is written as r[3], so the server table must have exactly three
                // columns before it, with the int id in column 2.
                tbl.Columns.Add("moi", typeof(bool));
                foreach (System.Data.DataRow r in tbl.Rows)
                {                    
                    if (kapi.JestVIP((int)r[2]) == 1)
                    {
                        r[3] = true;
                    }
                    else {
                        r[3] = false;
                    }
                }
            }
            return tbl;
        }

        #region Dodawanie, aktualizowanie i zapytania

        /// <summary>
        /// Custom API metoda
        /// dodaje nowego kontrahenta
        /// </summary>
        /// <param name="kh">Obiekt klasy Kontrahent</param>
        public void DodajKontrahenta(Obiekty.Kontrahent kh)
        {
            // Duplicates are checked only against the local database, on Symbol and PESEL, before
            // anything is written anywhere.
            if (kapi.JestJuzSymbol(kh.Symbol))
                throw new Exception("Kontrahent o podanym symbolu już istnieje");
            if (kapi.JestJuzPESEL(kh.PESEL))
                throw new Exception("Kontrahent o podanym numerze PESEL już istnieje");
            // A value above -1 means a feature must be attached to every new record. Contains
            // keeps it from being added twice when the caller already included it. A null Cechy
            // list is replaced by an empty one first.
            if (Settings.KontrahentFind_cechaSerwer > -1)
            {
                if (kh.Cechy == null)
                {
                    kh.Cechy = new ArrayList();
                }
                if (!kh.Cechy.Contains(Settings.KontrahentFind_cechaSerwer))
                {
                    kh.Cechy.Add(Settings.KontrahentFind_cechaSerwer);
                }
            }
            try
            {
                // Always passes true, so the record is also written locally when the server is out
                // of reach. The error message is rewrapped without the inner exception, whereas
                // AktualizujDaneKontrahenta keeps it.
                this.DodajLubModyfikujKontrahenta(kh, true);
            }
            catch (Exception e)
            {
                throw new Exception("Wystapił błąd przy dodawaniu kontrahenta: " + e.Message);
            }
        }

        /// <summary>
        /// Aktualizuje lub dodaje kontrahenta systemie Subiekt'a
        /// </summary>
        /// <param name="k">Obiekt klasy Kontrahent z wypełnionymi wszystkimi polami</param>
        public void AktualizujDaneKontrahenta(Obiekty.Kontrahent k)
        {
            try
            {
                this.DodajLubModyfikujKontrahenta(k, true); // dodaje nowego, jeżeli nie widzi Id, a modyfikuje w innym wypadku
            }
            catch (Exception e)
            {
                // Keeps the original exception as the inner exception, so callers can still see
                // offline or network causes.
                throw new Exception("Wystąpił błąd przy zapisie danych kontrahenta: " + e.Message, e);
            }
        }
        
        public void DodajLubModyfikujKontrahenta(Kontrahent kh, bool zmienTezLokalnie)
        {
            // An id of zero or below is treated as not yet known to the server.
            if (kh.id <= 0)
                this.ZapiszDaneNowegoKontrahentaDoSystemuZewnetrznego(kh, zmienTezLokalnie);
            else
                this.ZapiszZmianeDanychKontrahentaDoSystemuZewnetrznego(kh, zmienTezLokalnie);
        }

        public void ZapiszDaneNowegoKontrahentaDoSystemuZewnetrznego(Kontrahent kh, bool dodajTezLokalnie)
        {
            // The pre-save id is kept so that every local reference can be moved to the id the
            // server assigns.
            int oldid = kh.id;


            bool nadaloId = false;
            try
            {
                // On success the server's new id replaces kh.id. On an offline or network failure
                // kh.id keeps oldid, and the failure is rethrown only when no local write was
                // requested.
                kh.id = (int)this.OdpalMetodeOnline(() =>
                {
                    return gtC.AddKontrahent(kh);

                });
                nadaloId = true;
            }
            catch (RunFunction.NetworkException network)
            {
                if (!dodajTezLokalnie) throw network;
            }
            catch (RunFunction.OfflineException offline)
            {
                if (!dodajTezLokalnie) throw offline;
            }

            // These four re-keys must run before the local update below, which looks the record up
            // by kh.id. Example: oldid -3 and server id 1250 move the local record, open
            // transactions, KP documents and stored documents from -3 to 1250. When the server
            // call failed, both ids are equal.
            kapi.ZmienId(oldid, kh.id);

            EVNENIX.Forms.Transakcja.AktualizujIdKontrahentow(oldid, kh.id);
            EVNENIX.Forms.dokKP.AktualizujIdKontrahenta(oldid, kh.id);
            localDB.LocalDatabase.Dokumenty.ChangeKhId(oldid, kh.id);

            if (!dodajTezLokalnie)
            {
                // When only the server copy is being written, the local record, now under the
                // server's id, is still refreshed and marked synchronized.
                kapi.AktualizujDaneKontrahenta(kh, true);
            }

            if (dodajTezLokalnie)
            {
                // After the re-key, a record already held locally is updated, and it is marked
                // synchronized only if the server actually assigned the id. An offline save
                // therefore stays pending.
                if (kapi.JestLokalnie(kh.id))
                {
                    kapi.AktualizujDaneKontrahenta(kh, nadaloId);
                }
                else
                {
                    // Kontrahent nadany przez serwer, ale chodzi na telefonie.
                    kh.id = kapi.DodajNowegoKontrahenta(kh);
                }
            }

        }

        public void ZapiszZmianeDanychKontrahentaDoSystemuZewnetrznego(Kontrahent kh, bool zmienTezLokalnie)
        {
            bool foundLocal = false;
            KontrahentSyncInfo zSerwera = null;

            try
            {
                // Asks the server whether this record changed since it was last synchronized. The
                // answer carries the change id and number that UpdateKontrahent and the
                // confirmation need.
                zSerwera = (KontrahentSyncInfo)this.OdpalMetodeOnline(() =>
                {
                    return gtC.SprawdzCzyBylaZmiana(kh.id);
                });
            }
            catch (RunFunction.OfflineException e)
            {
                if (zmienTezLokalnie)
                {
                      foundLocal = true;
                }
                else
                    throw e;
            }
            catch (RunFunction.NetworkException f)
            {
                if (zmienTezLokalnie)
                {
                      foundLocal = true;
                }
                else
                    throw f;
            }
            if (foundLocal) // rozłączony, ale zmieniam tutaj
            {
                // The false flag leaves the record unsynchronized, so a later synchronization can
                // send it.
                SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.AktualizujDaneKontrahenta(kh, false);
                return;
            }

            // A record deleted on the server is made inactive locally and the deletion is
            // confirmed. The local edits in kh are not sent, and the record is still marked
            // synchronized at the end.
            switch ((KontrahentSyncInfo.RodzajZmianyEnum)zSerwera.TypZmiany)
            {
                case KontrahentSyncInfo.RodzajZmianyEnum.usuniety:
                    SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.UstawNieaktywny(kh.id);
                    OdpalMetodeOnline(() =>
                        {
                            gtC.PotwierdzAktualizacjeKontrahenta(zSerwera.Id, zSerwera.NrZmiany);                  
                        }, true);
                    break;
                default: // wszystko avaible - zbadałem, że zmiana została zmieniona po stronie serwera, musi nastąpić logika jak z dokumentami          
                    // Only when the server reports a new or changed state and a local copy exists
                    // are the three states merged into kh before upload. The pre-edit local state
                    // is the base of the merge.
                    if (zSerwera.TypZmiany == (int)KontrahentSyncInfo.RodzajZmianyEnum.nowyLubZmieniony && kapi.JestLokalnie(kh.id))
                        this.MergeKontrahent(SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.ZwrocDaneKontrahentaPrzedModyfikacja(kh.id), kh, zSerwera.Kontrahent);
                    try
                    {
                        OdpalMetodeOnline(() =>
                        {
                            // Sends the possibly merged kh together with the server's change id
                            // and number.
                            gtC.UpdateKontrahent(kh, zSerwera.Id, zSerwera.NrZmiany);                           
                        }, false);
                    }
                    catch (RunFunction.OfflineException nwl)
                    {
                        // As with the first server call, a lost connection falls back to an
                        // unsynchronized local save when allowed, and rethrows otherwise.
                        if (zmienTezLokalnie)
                        {
                            foundLocal = true;
                        }
                        else
                            throw nwl;
                    }
                    catch (RunFunction.NetworkException ntw)
                    {
                        if (zmienTezLokalnie)
                        {
                            foundLocal = true;
                        }
                        else
                            throw ntw;
                    }
                    if (foundLocal)
                    {
                        SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.AktualizujDaneKontrahenta(kh, false);
                        return;
                    }
                    // The upload succeeded, so the local copy takes kh and is marked synchronized.
                    // It is then also flagged synchronized by id below.
                    SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.AktualizujDaneKontrahenta(kh, true);
                    break;
            }

            kapi.UstawZsynchronizowany(kh.id);
        }

        /// <summary>
        /// Łączenie stanów kontrahenta. stary - stan przed modyfikacją. nowy - stan po modyfikacji. serwer - stan z serwera. Jeżeli wszystkie się różnią - bierze się serwer
        /// </summary>
        /// <param name="stary"></param>
        /// <param name="nowy"></param>
        /// <param name="serwer"></param>
        /// <returns></returns>
        private bool MergeKontrahent(Kontrahent stary, Kontrahent nowy, Kontrahent serwer)
        {
            bool zmiana = false;
            // With no pre-edit state there is nothing to compare against. The method returns true
            // and leaves nowy unchanged.
            if (stary == null) return true;
            // A field takes the server value only when both the pre-edit state and the edited
            // state differ from it, so a change made only on one side is kept. Example: stary "A",
            // nowy "B", serwer "C" gives "C"; stary "A", nowy "B", serwer "A" keeps "B". Empty
            // text fields may be null.
            if (!Equals(stary.Symbol, serwer.Symbol) && !Equals(nowy.Symbol, serwer.Symbol))
            {
                zmiana = true;
                nowy.Symbol = serwer.Symbol;
            }

            if (!Equals(stary.Nazwa, serwer.Nazwa) && !Equals(nowy.Nazwa, serwer.Nazwa))
            {
                zmiana = true;
                nowy.Nazwa = serwer.Nazwa;
            }

            if (!Equals(stary.NIP, serwer.NIP) && !Equals(nowy.NIP, serwer.NIP))
            {
                zmiana = true;
                nowy.NIP = serwer.NIP;
            }

            if (!Equals(stary.PESEL, serwer.PESEL) && !Equals(nowy.PESEL, serwer.PESEL))
            {
                zmiana = true;
                nowy.PESEL = serwer.PESEL;
            }

            if (!Equals(stary.PodstawowyPracownikImie, serwer.PodstawowyPracownikImie) && !Equals(nowy.PodstawowyPracownikImie, serwer.PodstawowyPracownikImie))
            {
                zmiana = true;
                nowy.PodstawowyPracownikImie = serwer.PodstawowyPracownikImie;
            }

            if (!Equals(stary.PodstawowyPracownikNazwisko, serwer.PodstawowyPracownikNazwisko) && !Equals(nowy.PodstawowyPracownikNazwisko, serwer.PodstawowyPracownikNazwisko))
            {
                zmiana = true;
                nowy.PodstawowyPracownikNazwisko = serwer.PodstawowyPracownikNazwisko;
            }

            if (!Equals(stary.Ulica, serwer.Ulica) && !Equals(nowy.Ulica, serwer.Ulica))
            {
                zmiana = true;
                nowy.Ulica = serwer.Ulica;
            }

            if (!Equals(stary.NrDomu, serwer.NrDomu) && !Equals(nowy.NrDomu, serwer.NrDomu))
            {
                zmiana = true;
                nowy.NrDomu = serwer.NrDomu;
            }

            if (!Equals(stary.NrLokalu, serwer.NrLokalu) && !Equals(nowy.NrLokalu, serwer.NrLokalu))
            {
                zmiana = true;
                nowy.NrLokalu = serwer.NrLokalu;
            }

            if (!Equals(stary.KodPocztowy, serwer.KodPocztowy) && !Equals(nowy.KodPocztowy, serwer.KodPocztowy))
            {
                zmiana = true;
                nowy.KodPocztowy = serwer.KodPocztowy;
            }

            if (!Equals(stary.Miejscowosc, serwer.Miejscowosc) && !Equals(nowy.Miejscowosc, serwer.Miejscowosc))
            {
                zmiana = true;
                nowy.Miejscowosc = serwer.Miejscowosc;
            }

            // These three fields follow the same rule but compare with != instead of Equals. Any
            // field not listed in this method keeps the value from nowy.
            if (stary.Wojewodztwo != serwer.Wojewodztwo)
                if (nowy.Wojewodztwo != serwer.Wojewodztwo)
                {
                    zmiana = true;
                    nowy.Wojewodztwo = serwer.Wojewodztwo;
                }

            if (stary.Panstwo != serwer.Panstwo)
                if (nowy.Panstwo != serwer.Panstwo)
                {
                    zmiana = true;
                    nowy.Panstwo = serwer.Panstwo;
                }

            if (stary.RodzajKontaktu != serwer.RodzajKontaktu)
                if (nowy.RodzajKontaktu != serwer.RodzajKontaktu)
                {
                    zmiana = true;
                    nowy.RodzajKontaktu = serwer.RodzajKontaktu;
                }

            if (!Equals(stary.Email, serwer.Email) && !Equals(nowy.Email, serwer.Email))
            {
                zmiana = true;
                nowy.Email = serwer.Email;
            }

            if (!Equals(stary.WWW, serwer.WWW) && !Equals(nowy.WWW, serwer.WWW))
            {
                zmiana = true;
                nowy.WWW = serwer.WWW;
            }

            // True when at least one field was taken from the server.
            return zmiana;


        }


        #endregion


        /// <summary>
        /// Zwraca dane kontrahenta o podanym id
        /// </summary>
        /// <param name="kh_Id">id kontrahenta</param>
        /// <returns></returns>
        public Kontrahent ZwrocDaneKontrahenta(int kh_Id)
        {            
            try
            {
                // A record held locally is refreshed from the server only when it has no
                // client-side edits, so pending local changes are not overwritten. Offline and
                // network failures are ignored, and the stored copy is used.
                if (kapi.JestLokalnie(kh_Id))
                {
                    try
                    {
                        if (kapi.NieBylZmienianyNaKliencie(kh_Id))
                            this.PobierzNoweDaneKontrahenta(kh_Id, true, null);
                    }
                    catch (RunFunction.OfflineException) { }
                    catch (RunFunction.NetworkException) { }
                }
                else
                {
                    try
                    {
                        // A record not held locally is fetched from the server and stored. Without
                        // a connection nothing is stored, and the read below gets whatever kapi
                        // holds for this id.
                        Kontrahent dane = (Kontrahent)this.OdpalMetodeOnline(() =>
                            {
                                return gtC.ViewKontrahentDetails(kh_Id);
                            });
                        SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(dane);
                    }
                    catch (RunFunction.OfflineException)
                    {
                    }
                    catch (RunFunction.NetworkException)
                    {
                    }

                }
                // The access time is updated on every read, including reads made while offline.
                kapi.AktualizujCzasDostepu(kh_Id);
                return kapi.ZwrocDaneKontrahenta(kh_Id);
            }
            catch (Exception e)
            {
                // Any other failure, including one from the local store, is rethrown with this
                // message and the original as the inner exception.
                throw new Exception("Wystapił problem przy pobieraniu danych kontrahenta: " + e.Message, e);
            }
        }

        public KontrahentSyncInfo PobierzNoweDaneKontrahenta(int? kh_Id, bool potwierdzAutomatycznieZmiane, KontrahentSyncInfo potwierdzZmiane)
        {
            // With an id, this checks that one record. Without one, it asks the server for the
            // next record to update and passes potwierdzZmiane along. This call is outside the try
            // below, so offline and network exceptions reach the caller.
            KontrahentSyncInfo si = (KontrahentSyncInfo)this.OdpalMetodeOnline(() =>
            {
                if (kh_Id != null)
                    return gtC.SprawdzCzyBylaZmiana(kh_Id.Value);
                else
                    return gtC.ZwrocKontrahentaDoAktualizacji(potwierdzZmiane);
            });

            // Work is done only for a non-null answer that is not koniecZmian and carries no error
            // text.
            if (si != null && si.TypZmiany != (int)KontrahentSyncInfo.RodzajZmianyEnum.koniecZmian && String.IsNullOrEmpty(si.Blad))
            {
                try {
                    switch ((KontrahentSyncInfo.RodzajZmianyEnum)si.TypZmiany)
                    {                    
                        // Inserts or updates the server's copy locally as synchronized. The change
                        // is confirmed to the server only when the caller asked for automatic
                        // confirmation.
                        case KontrahentSyncInfo.RodzajZmianyEnum.nowyLubZmieniony:
                            int id2 = si.Kontrahent.id;
                            if (SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.JestLokalnie(id2))
                            {
                                SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.AktualizujDaneKontrahenta(si.Kontrahent, true);
                            }
                            else
                            {
                                SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.DodajNowegoKontrahenta(si.Kontrahent);
                            }
                            if (potwierdzAutomatycznieZmiane)
                            {
                                this.OdpalMetodeOnline(() =>
                                {
                                    gtC.PotwierdzAktualizacjeKontrahenta(si.Id, si.NrZmiany);
                                }, false);
                            }
                            break;
                        // A server-side deletion only deactivates the local record; the record is
                        // not removed.
                        case KontrahentSyncInfo.RodzajZmianyEnum.usuniety:
                            SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.UstawNieaktywny(si.Kontrahent.id);
                            if (potwierdzAutomatycznieZmiane)
                            {
                                this.OdpalMetodeOnline(() =>
                                {
                                    gtC.PotwierdzAktualizacjeKontrahenta(si.Id, si.NrZmiany);
                                }, false);
                            }
                            break;
                        case KontrahentSyncInfo.RodzajZmianyEnum.koniecZmian:
                            if (kh_Id != null)
                            {
                                System.Data.DataTable tbl = (System.Data.DataTable)this.OdpalMetodeOnline(() =>
                                {
                                    return gtC.SumyZINKontrahenta(kh_Id.Value);
                                });
                                kapi.AktualizujSumyKontrahenta(kh_Id.Value, tbl);
                            }
                            break;

                    }
                } catch (Exception e)
                {
                    // Failures while applying the change are not thrown. They are stored as text
                    // in si.Blad, so the caller must check Blad on the returned object.
                    si.Blad = e.ToString();
                }
            }
            return si;
        }
        #endregion



        /// <summary>
        /// Wykonuje metodę online w zależności od wyboru
        /// </summary>
        /// <param name="Functions">Symbol funkcji</param>
        /// <param name="p">Lista parametrów</param>
        /// <returns></returns>
        protected override object RunOnline(Functions Functions, params object[] p)
        {
            // Each case casts p by position, matching the argument order used by the public
            // wrappers that call Run.
            switch (Functions)
            {
                case AppCode.Functions.FindKontrahent:
                    return this.gtC.FindKontrahent((string)p[0], (string)p[1], (string)p[2], (string)p[3], (int)p[4], (int)p[5], (int)p[6]);
                case AppCode.Functions.GetMoreKontrahent:
                    return GetMoreKontrahent((int)p[0], (bool)p[1]);
                case AppCode.Functions.FindKontrahentInstynkt:
                    // The fixed 20 is passed between the key and the page count given by the
                    // caller.
                    return this.gtC.FindKontrahentInstynkt((string)p[0], 20, (int)p[1]);
                default:
                    throw new Exception("Funkcja nie została zaimplementowana w wersji online");
            }
        }

        /// <summary>
        /// Wykonuje metodę w trybie offline. Jeżeli funkcja nie jest dostępna offline, wychodzi EVNENIX.AppCode.NotAvaibleOfflineException
        /// </summary>
        /// <param name="Functions"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        protected override object RunOffline(Functions Functions, params object[] p)
        {
            // Both searches return null offline rather than throwing, so callers of FindKontrahent
            // and FindKontrahentInstynkt must handle null. Every other function, including
            // GetMoreKontrahent, throws NotAvaibleOfflineException.
            switch (Functions)
            {
                case AppCode.Functions.FindKontrahentInstynkt:
                    return null;
                case AppCode.Functions.FindKontrahent:
                    return null;
                default:
                    throw new EVNENIX.AppCode.NotAvaibleOfflineException("Funkcja dostępna tylko w trybie on-line");
            }
        }
    }
}
