/*
 * Computes prices and totals for the lines of a sales document with two-decimal rounding, in one
 * of two modes: either gross prices are the base and net values are derived, or net prices are the
 * base and gross values are derived. CalculatePozycja fills the per-line fields for one Pozycja.
 * CalculateOgolem sums a whole Dokument per VAT group into three dictionaries and writes the
 * totals back to the document. KontrolaWartDokumentu runs CalculateOgolem, compares a total with a
 * threshold and may throw one of the two exception types below. All three methods share the
 * results in static fields, so each call overwrites what the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Obiekty;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Pairs a VAT rate (id, name, percent) with one amount. Depending on which dictionary
    /// CalculateOgolem puts the object into, Wartosc holds the group's net, gross or VAT amount.
    /// </summary>
    public class StawkaVAT
    {
        private int vatId;
        private string vatNazwa;
        private decimal wartoscVAT;
        private decimal vatProcent;

        public int Id
        {
            get { return vatId; }
            set { vatId = value; }
        }

        public string Nazwa
        {
            get { return vatNazwa; }
            set { vatNazwa = value; }
        }

        public decimal Wartosc
        {
            get { return wartoscVAT; }
            set { wartoscVAT = value; }
        }

        public decimal Procent
        {
            get { return vatProcent; }
            set { vatProcent = value; }
        }

        /// <summary>
        /// The argument order puts the percent before the amount, unlike the order of the
        /// assignments below.
        /// </summary>
        public StawkaVAT(int id, string nazwa, decimal procent, decimal wartosc)
        {
            this.Id = id;
            this.Nazwa = nazwa;
            this.Wartosc = wartosc;
            this.Procent = procent;
        }        

    }

    /// <summary>
    /// KontrolaWartDokumentu throws this type when kontrolaWartosci is 1, with a text built by
    /// ExceptionMessage.
    /// </summary>
    public class KontrolaWartosciOstrzezenieException : System.Exception
    {
        public KontrolaWartosciOstrzezenieException(string message)
            : base(message)
        {

        }
    }

    /// <summary>
    /// KontrolaWartDokumentu throws this type for any kontrolaWartosci other than 0 and 1.
    /// </summary>
    public class KontrolaWartosciBlokadaException : System.Exception
    {
        public KontrolaWartosciBlokadaException(string message)
            : base(message)
        {

        }
    }

    public class Calculator
    {
        /// <summary>
        /// CalculatePozycja fills these per-line results. CalculateOgolem and KontrolaWartDokumentu
        /// also use cenaBrutto or cenaNetto as a scratch value, which leaves the last processed
        /// line's price there.
        /// </summary>
        private static decimal cenaNetto;
        private static decimal cenaBrutto;
        private static decimal wartoscNetto;
        private static decimal wartoscBrutto;
        private static decimal wartoscVAT;
        private static decimal wartoscVATRabat;

        private static decimal cenaBruttoRabat;
        private static decimal cenaNettoRabat;
        private static decimal wartoscNettoRabat;
        private static decimal wartoscBruttoRabat;

        /// <summary>
        /// CalculateOgolem sets these document totals; each is the sum of the per-group amounts.
        /// </summary>
        private static decimal ogolemNetto;
        private static decimal ogolemBrutto;

        /// <summary>
        /// Keyed by VatId, or by -1 for lines with TwRodzaj 4. Each dictionary is created on the
        /// first CalculateOgolem and afterwards cleared and refilled, so before that first call the
        /// properties return null.
        /// </summary>
        private static Dictionary<int, StawkaVAT> wartoscVatStawki;
        private static Dictionary<int, StawkaVAT> wartoscNettoStawki;
        private static Dictionary<int, StawkaVAT> wartoscBruttoStawki;

        #region Wlasciwosci
        /// <summary>
        /// These hold whatever the latest call of any of the three public methods left, so read
        /// them right after the call whose results are wanted.
        /// </summary>
        public static decimal CenaNetto
        {
            get { return cenaNetto; }
        }

        public static decimal CenaBrutto
        {
            get { return cenaBrutto; }
        }

        public static decimal WartoscNetto
        {
            get { return wartoscNetto; }
        }

        public static decimal WartoscBrutto
        {
            get { return wartoscBrutto; }
        }

        public static decimal WartoscVAT
        {
            get { return wartoscVAT; }
        }

        public static decimal WartoscVATRabat
        {
            get { return wartoscVATRabat; }
        }

        public static decimal CenaBruttoRabat
        {
            get { return cenaBruttoRabat; }
        }

        public static decimal CenaNettoRabat
        {
            get { return cenaNettoRabat; }
        }

        public static decimal WartoscNettoRabat
        {
            get { return wartoscNettoRabat; }
        }

        public static decimal WartoscBruttoRabat
        {
            get { return wartoscBruttoRabat; }
        }

        public static decimal OgolemNetto
        {
            get { return ogolemNetto; }
        }

        public static decimal OgolemBrutto
        {
            get { return ogolemBrutto; }
        }

        public static Dictionary<int, StawkaVAT> WartoscVatStawki
        {
            get { return wartoscVatStawki; }
        }

        public static Dictionary<int, StawkaVAT> WartoscNettoStawki
        {
            get { return wartoscNettoStawki; }
        }

        public static Dictionary<int, StawkaVAT> WartoscBruttoStawki
        {
            get { return wartoscBruttoStawki; }
        }
        #endregion Wlasciwosci

        /// <summary>
        /// With odNetto false, the gross unit price is the base: the gross line value is quantity
        /// times gross price, and the net value is derived from that rounded line value rather than
        /// from the net unit price. With odNetto true the roles swap. Every step is rounded through
        /// RoundTo2.
        /// </summary>
        public static void CalculatePozycja(Pozycja p, bool odNetto)
        {
            // Gross-mode example: price 12.30, VAT 23 and quantity 3 give net price 10.00, gross
            // value 36.90, net value 30.00 and VAT 6.90. Adding Rabat 10 gives discounted gross
            // price 11.07, net price 9.00, gross value 33.21, net value 27.00 and VAT 6.21.
            if (odNetto == false)
            {
                cenaBrutto = p.CenaBruttoPrzedRabatem;
                cenaNetto = BCenaNetto(cenaBrutto, p.VatProcent);
                wartoscBrutto = BWartoscBrutto(p.Ilosc, cenaBrutto);
                wartoscNetto = BWartoscNetto(wartoscBrutto, p.VatProcent);
                wartoscVAT = BWartoscVAT(wartoscBrutto, wartoscNetto);

                // Only a positive Rabat is applied here; with zero or a negative value, the
                // discounted fields are plain copies of the undiscounted ones.
                if (p.Rabat > 0)
                {
                    cenaBruttoRabat = BCenaBruttoRabat(cenaBrutto, p.Rabat);
                    cenaNettoRabat = BCenaNettoRabat(cenaBruttoRabat, p.VatProcent);
                    wartoscBruttoRabat = BWartoscBruttoRabat(cenaBruttoRabat, p.Ilosc);
                    wartoscNettoRabat = BWartoscNettoRabat(wartoscBruttoRabat, p.VatProcent);
                    wartoscVATRabat = wartoscBruttoRabat - wartoscNettoRabat;
                }
                else
                {
                    cenaBruttoRabat = cenaBrutto;
                    cenaNettoRabat = cenaNetto;
                    wartoscBruttoRabat = wartoscBrutto;
                    wartoscNettoRabat = wartoscNetto;
                    wartoscVATRabat = wartoscVAT;
                }
            }
            else
            {
                // Net-mode example: price 10.00, VAT 23 and quantity 3 give gross price 12.30, net
                // value 30.00 and gross value 36.90. Adding Rabat 10 gives net price 9.00, gross
                // price 11.07, net value 27.00 and gross value 33.21.
                cenaNetto = p.CenaNettoPrzedRabatem;
                cenaBrutto = NCenaBrutto(cenaNetto, p.VatProcent);
                wartoscNetto = NWartoscNetto(p.Ilosc, cenaNetto);
                wartoscBrutto = NWartoscBrutto(wartoscNetto, p.VatProcent);
                wartoscVAT = NWartoscVAT(wartoscBrutto, wartoscNetto);

                if (p.Rabat > 0)
                {
                    cenaNettoRabat = NCenaNettoRabat(cenaNetto, p.Rabat);
                    cenaBruttoRabat = NCenaBruttoRabat(cenaNettoRabat, p.VatProcent);
                    wartoscNettoRabat = NWartoscNettoRabat(cenaNettoRabat, p.Ilosc);
                    wartoscBruttoRabat = NWartoscBruttoRabat(wartoscNettoRabat, p.VatProcent);
                    wartoscVATRabat = wartoscBruttoRabat - wartoscNettoRabat;
                }
                else
                {
                    cenaBruttoRabat = cenaBrutto;
                    cenaNettoRabat = cenaNetto;
                    wartoscBruttoRabat = wartoscBrutto;
                    wartoscNettoRabat = wartoscNetto;
                    wartoscVATRabat = wartoscVAT;
                }
            }
        }

        /// <summary>
        /// kontrolaWartosci 0 turns the check off, 1 throws the warning exception and any other
        /// value throws the blocking one. prog chooses what is compared with wartoscProgu: 0 the
        /// net total, 1 the gross total, 2 the net sum of each VAT rate; any other prog value
        /// performs no check. The comparison is strict, so a value equal to the threshold passes.
        /// </summary>
        public static void KontrolaWartDokumentu(Dokument dok, int kontrolaWartosci, int prog,
                                                    decimal wartoscProgu)
        {
            

            if (kontrolaWartosci == 0) return;

            // This runs before the switch, so the document's WartoscBrutto and WartoscNetto and
            // the rate dictionaries are refreshed even when an exception follows or prog matches
            // no case.
            CalculateOgolem(dok);

            switch (prog)
            {
                case 0: // Blokada/Ostrzezenie na wartosc netto dokumentu
                    if (ogolemNetto < wartoscProgu)
                    {
                        string exception = ExceptionMessage(kontrolaWartosci, prog, wartoscProgu, 0);

                        if (kontrolaWartosci == 1)
                        {
                            throw new KontrolaWartosciOstrzezenieException(exception);
         
                        }
                        else
                        {
                            throw new KontrolaWartosciBlokadaException(exception);
                        }

                    }
                    break;

                case 1:// Blokada/Ostrzezenie na wartosc brutto dokumentu
                    if (ogolemBrutto < wartoscProgu)
                    {
                        //kontrola blokada ,ostrz, prog, wartosc progu, stawka vat kontrolowana
                        string exception = ExceptionMessage(kontrolaWartosci, prog, wartoscProgu, 0);

                        if (kontrolaWartosci == 1)
                        {
                            throw new KontrolaWartosciOstrzezenieException(exception);
                 
                        }
                        else
                        {
                            throw new KontrolaWartosciBlokadaException(exception);
                        }
                    }
                    break;

                case 2: //Blokada/Ostrzezenie na wartosc netto w poszczegolnych stawkach VAT
                    // Unlike CalculateOgolem, this groups lines by VatProcent rather than VatId,
                    // and TwRodzaj 4 lines get no separate group. The first rate below the
                    // threshold throws, in the dictionary's enumeration order, so at most one rate
                    // is reported per call.
                    if (dok.LiczonyOdCenNetto == false)
                    {
                        Dictionary<decimal, List<Pozycja>> VatProcenty = new Dictionary<decimal, List<Pozycja>>();

                        foreach (Pozycja p in dok.Pozycje)
                        {
                            if (VatProcenty.ContainsKey(p.VatProcent) == false)
                            {
                                VatProcenty.Add(p.VatProcent, new List<Pozycja>());
                            }

                            VatProcenty[p.VatProcent].Add(p);
                        }

                        foreach (decimal key in VatProcenty.Keys)
                        {
                            decimal nettoTemp = 0;
                            decimal bruttoTemp = 0;

                            foreach (Pozycja p in VatProcenty[key])
                            {
                                cenaBrutto = p.CenaBruttoPrzedRabatem;
                                // Discounted gross line values are summed first and converted to
                                // net once per rate, as CalculateOgolem does. For example, lines
                                // of 12.30 and 24.60 at 23 percent sum to 36.90 and give 30.00
                                // net, so a threshold of 50 throws for rate 23.
                                bruttoTemp += BWartoscBruttoRabat(BCenaBruttoRabat(cenaBrutto, p.Rabat), p.Ilosc);
                            }

                            nettoTemp  = RoundTo2(bruttoTemp * 100 / (key + 100));

                            if (nettoTemp < wartoscProgu)
                            {
                                //kontrola,prog,wartosc progu, stawka vat kontrolowana
                                string exception = ExceptionMessage(kontrolaWartosci, prog, wartoscProgu, key);
                        
                                if (kontrolaWartosci == 1)
                                {
                                    throw new KontrolaWartosciOstrzezenieException(exception);
                      
                                }
                                else
                                {
                                    throw new KontrolaWartosciBlokadaException(exception);
                                }
                            }
                        }
                    }
                    else
                    {
                        Dictionary<decimal, List<Pozycja>> VatProcenty = new Dictionary<decimal, List<Pozycja>>();

                        foreach (Pozycja p in dok.Pozycje)
                        {
                            if (VatProcenty.ContainsKey(p.VatProcent) == false)
                            {
                                VatProcenty.Add(p.VatProcent, new List<Pozycja>());
                            }

                            VatProcenty[p.VatProcent].Add(p);
                        }

                        foreach (decimal key in VatProcenty.Keys)
                        {
                            decimal nettoTemp = 0;

                            foreach (Pozycja p in VatProcenty[key])
                            {
                                cenaNetto = p.CenaNettoPrzedRabatem;
                                // In net mode the discounted net line values are summed directly,
                                // so no conversion or extra rounding of the sum is needed.
                                nettoTemp += NWartoscNettoRabat(NCenaNettoRabat(cenaNetto, p.Rabat), p.Ilosc);
                            }

                            if (nettoTemp < wartoscProgu)
                            {
                                //kontrola,prog,wartosc progu, stawka vat kontrolowana
                                string exception = ExceptionMessage(kontrolaWartosci, prog, wartoscProgu, key);

                                if (kontrolaWartosci == 1)
                                {
                                   throw new KontrolaWartosciOstrzezenieException(exception);
                             
                                }
                                else
                                {
                                    throw new KontrolaWartosciBlokadaException(exception);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a three-line text; for example, kontrola 2, prog 2, threshold 50 and rate 23 give
        /// "Kontrola wartości dokumentu\nBLOKADA!\nWartość netto w stawce 23 jest mniejsza niż 50
        /// zł." The decimals are appended with current-culture formatting and keep their scale. For
        /// a prog outside 0 to 2, the middle phrase is left out.
        /// </summary>
        private static string ExceptionMessage(int kontrola, int prog, decimal wartoscProgu, 
                                                decimal stawka)
        {
            StringBuilder mess = new StringBuilder();

            mess.Append("Kontrola wartości dokumentu\n");

            if (kontrola == 1)
            {
                mess.Append("OSTRZEŻENIE!\n");
            }
            else
            {
                mess.Append("BLOKADA!\n");
            }

            switch (prog)
            {
                case 0:
                    mess.Append("Wartość netto dokumentu jest mniejsza niż ");
                    break;
                case 1:
                    mess.Append("Wartość brutto dokumentu jest mniejsza niż ");
                    break;
                case 2:
                    mess.Append("Wartość netto w stawce ");
                    mess.Append(stawka);
                    mess.Append(" jest mniejsza niż ");
                    break;          
            }

            mess.Append(wartoscProgu);
            mess.Append(" zł.");
            return mess.ToString();
        }

        /// <summary>
        /// Oblicza wartosc ogolem dokumentu, napelnia takze odpowiednie wartosci
        /// StawkVAT
        /// </summary>
        public static void CalculateOgolem(Dokument dok)
        {
            // The three dictionaries are reused rather than replaced, so references handed out
            // earlier stay valid and see the new contents.
            if (wartoscVatStawki != null)
            {
                wartoscVatStawki.Clear();
            }
            else
            {
                wartoscVatStawki = new Dictionary<int, StawkaVAT>();
            }
            
            if(wartoscNettoStawki != null)
            {
                wartoscNettoStawki.Clear();
            }
            else
            {
                wartoscNettoStawki = new Dictionary<int, StawkaVAT>();
            }

            if (wartoscBruttoStawki != null)
            {
                wartoscBruttoStawki.Clear();
            }
            else
            {
                wartoscBruttoStawki = new Dictionary<int, StawkaVAT>();
            }

            if (dok.LiczonyOdCenNetto == false)
            {
                ogolemBrutto = 0;
                ogolemNetto = 0;

                Dictionary<int, List<Pozycja>> vatIds = new Dictionary<int, List<Pozycja>>();

                foreach (Pozycja p in dok.Pozycje)
                {
                    int vatId = p.VatId;

                    // Lines with TwRodzaj 4 go to group -1, which is converted at a zero rate
                    // whatever their VatProcent is, while the StawkaVAT entries still record the
                    // first line's name and percent.
                    if (p.TwRodzaj == 4)
                    {
                        vatId = -1;
                    }

                    if (vatIds.ContainsKey(vatId) == false)
                    {
                        vatIds.Add(vatId, new List<Pozycja>());
                    }

                    vatIds[vatId].Add(p);
                }

                foreach (int id in vatIds.Keys)
                {
                    decimal temp = 0;
                    decimal tempNetto = 0;

                    foreach (Pozycja p in vatIds[id])
                    {
                        cenaBrutto = p.CenaBruttoPrzedRabatem;
                        // The discount formula runs for every line without a sign check, and Rabat
                        // 0 leaves the price unchanged.
                        temp += BWartoscBruttoRabat(BCenaBruttoRabat(cenaBrutto, p.Rabat), p.Ilosc);
                    }

                    // A group's rate comes from its first line, so if lines share a VatId but
                    // differ in VatProcent, only the first line's percent is used.
                    decimal stawkaVat = id == -1 ? 0 : vatIds[id][0].VatProcent;

                    // Net is derived once from the group's rounded gross sum, and the group VAT is
                    // temp minus tempNetto, so per-line rounding differences do not accumulate.
                    // For example, lines of 12.30 and 24.60 at 23 percent give 36.90 gross and
                    // 30.00 net.
                    tempNetto = RoundTo2((temp * 100) / (stawkaVat + 100));

                    wartoscNettoStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa, 
                                                            vatIds[id][0].VatProcent, tempNetto));

                    wartoscBruttoStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa, 
                                                              vatIds[id][0].VatProcent, temp));

                    wartoscVatStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa, 
                                                          vatIds[id][0].VatProcent, temp - tempNetto));

                    ogolemBrutto += temp;
                    ogolemNetto += tempNetto;
                }
            }
            else
            {
                ogolemBrutto = 0;
                ogolemNetto = 0;

                Dictionary<int, List<Pozycja>> vatIds = new Dictionary<int, List<Pozycja>>();

                foreach (Pozycja p in dok.Pozycje)
                {
                    int vatId = p.VatId;

                    if (p.TwRodzaj == 4)
                    {
                        vatId = -1;
                    }

                    if (vatIds.ContainsKey(vatId) == false)
                    {
                        vatIds.Add(vatId, new List<Pozycja>());
                    }

                    vatIds[vatId].Add(p);
                }

                foreach (int id in vatIds.Keys)
                {
                    decimal temp = 0;
                    decimal tempNetto = 0;

                    foreach (Pozycja p in vatIds[id])
                    {
                        cenaNetto = p.CenaNettoPrzedRabatem;
                        tempNetto += NWartoscNettoRabat(NCenaNettoRabat(cenaNetto, p.Rabat), p.Ilosc);
                    }

                    decimal stawkaVat = id == -1 ? 0 : vatIds[id][0].VatProcent;

                    // Net mode mirrors the gross branch: the group's net sum is the base and gross
                    // is derived once, so 30.00 net at 23 percent gives 36.90.
                    temp = RoundTo2((tempNetto * (stawkaVat + 100)) / 100);

                    wartoscNettoStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa,
                                                            vatIds[id][0].VatProcent, tempNetto));

                    wartoscBruttoStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa,
                                                              vatIds[id][0].VatProcent, temp));

                    wartoscVatStawki.Add(id, new StawkaVAT(id, vatIds[id][0].VATNazwa,
                                                          vatIds[id][0].VatProcent, temp - tempNetto));

                    ogolemBrutto += temp;
                    ogolemNetto += tempNetto;
                }
            }

            // An empty document produces no groups, so both totals and the document values become
            // 0.
            dok.WartoscBrutto = ogolemBrutto;
            dok.WartoscNetto = ogolemNetto;
        }

        #region Metody pomocnicze
        /// <summary>
        /// Helpers prefixed B start from gross values and those prefixed N start from net values.
        /// All of them except the two VAT differences round their own result, so callers chain
        /// numbers that are already rounded.
        /// </summary>
        private static decimal BCenaNetto(decimal cenaBrutto, decimal vat)
        {
            return RoundTo2((cenaBrutto * 100) / (vat + 100));
        }

        private static decimal BWartoscBrutto(decimal ilosc, decimal cenaBrutto)
        {
            return RoundTo2(ilosc * cenaBrutto);
        }

        private static decimal BWartoscNetto(decimal wartoscBrutto, decimal vat)
        {
            return RoundTo2((wartoscBrutto * 100) / (vat + 100));
        }

        private static decimal BWartoscVAT(decimal wartBrutto, decimal wartNetto)
        {
            return wartBrutto - wartNetto;
        }

        /// <summary>
        /// Rabat is a percentage: 10 keeps 90 percent of the price, so 12.30 becomes 11.07.
        /// </summary>
        private static decimal BCenaBruttoRabat(decimal cenaBrutto, decimal rabat)
        {
            return RoundTo2(cenaBrutto * (100 - rabat) / 100);
        }

        private static decimal BCenaNettoRabat(decimal cenaBruttoRabat, decimal vat)
        {
            return RoundTo2(cenaBruttoRabat * 100 / (vat + 100));
        }

        private static decimal BWartoscBruttoRabat(decimal cenaBruttoRabat, decimal ilosc)
        {
            return RoundTo2(ilosc * cenaBruttoRabat);
        }

        private static decimal BWartoscNettoRabat(decimal wartoscBruttoRabat, decimal vat)
        {
            return RoundTo2(wartoscBruttoRabat * 100 / (vat + 100));
        }

        private static decimal NCenaBrutto(decimal cenaNetto, decimal vat)
        {
            return RoundTo2(cenaNetto * (100 + vat) / 100);
        }

        private static decimal NWartoscNetto(decimal ilosc, decimal cenaNetto)
        {
            return RoundTo2(ilosc * cenaNetto);
        }

        private static decimal NWartoscBrutto(decimal wartoscNetto, decimal vat)
        {
            return RoundTo2(wartoscNetto * (100 + vat) / 100);
        }

        private static decimal NWartoscVAT(decimal wartBrutto, decimal wartNetto)
        {
            return wartBrutto - wartNetto;
        }

        private static decimal NCenaBruttoRabat(decimal cenaNettoRabat, decimal vat)
        {
            return RoundTo2(cenaNettoRabat * (100 + vat) / 100);
        }

        private static decimal NCenaNettoRabat(decimal cenaNetto, decimal rabat)
        {
            return RoundTo2(cenaNetto * (100 - rabat) / 100);
        }

        private static decimal NWartoscBruttoRabat(decimal wartoscNettoRabat, decimal vat)
        {
            return RoundTo2(wartoscNettoRabat * (100 + vat) / 100);
        }

        private static decimal NWartoscNettoRabat(decimal cenaNettoRabat, decimal ilosc)
        {
            return RoundTo2(cenaNettoRabat * ilosc);
        }

        //Wynik zaokrąglony do 2 miejsc dziesiętnych
        private static decimal RoundTo2(decimal dec)
        {
            return Round(dec, 2);    
        }

        //Liczby 5 lub wieksze sa zawsze zaokraglane w gore(bez wzgledu czy znak jest + czy -)
        private static decimal Round(decimal nr, int precision)
        {
            // temp is 10 raised to precision, which is 100 for RoundTo2. For a positive input,
            // pdec is the first dropped digit plus any further fraction: 5 for 2.345, and 4.9 for
            // 2.3449.
            int temp = (int)Math.Pow((double)10, (double)precision);

            // The % operator keeps the sign, so for negative inputs pdec is shifted by 10 to
            // measure the distance above the floor. -2.344 rounds to -2.34.
            decimal pdec = nr * temp * 10M % 10;
            if (pdec < 0) pdec += 10;
           
            // Below 5 the value is floored at the kept precision; otherwise it is floored and
            // raised by one unit. So 2.345 gives 2.35, 2.3449 gives 2.34, -2.345 gives -2.34 and
            // -2.346 gives -2.35. The floor is taken on a double, and the quotient is converted
            // back to decimal.
            if (pdec < 5)
            {
                return (decimal)(Math.Floor((double)(nr * temp)) / temp);
            }
            else
            {
                return (decimal)((Math.Floor((double)(nr * temp)) + 1) / temp);
            }
        }

        #endregion Metody pomocnicze
    }
}
