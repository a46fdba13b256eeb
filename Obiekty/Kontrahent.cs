/*
 * Kontrahent is a mutable record of identity, address, contact, credit-limit and balance fields,
 * exposed almost entirely through plain get/set properties. Only GetAdres and upToDate compute
 * anything. GetAdres assembles a street line from Ulica, NrDomu and NrLokalu, and upToDate
 * compares UpdateTimeStamp with a value the caller supplies. Several fields start at -1 or an
 * empty string instead of the language defaults.
 */
using System.Collections;

namespace Obiekty {
	public class Kontrahent {
		/// <summary>
		/// A public field with no property, so it is read and written directly; it defaults to 0,
		/// unlike the -1 used by the other id fields below.
		/// </summary>
		public int id;
		/// <summary>
		/// The name and address strings start empty, while www, email, uwagi and the two employee
		/// name fields have no initialiser and stay null until set.
		/// </summary>
		private string symbol = "";
		private string nazwa = "";
		private string pelnaNazwa = "";
		private string ulica = "";
		private string nrDomu	= "";
		private string nrLokalu = "";
		private string miejscowosc = "";
		private string kodPocztowy = "";
		/// <summary>
		/// These two fields, and further down rabatPrzySprzedazyId, poziomCenPrzySprzedazyId,
		/// rodzajKontaktu and grupa, start at -1 rather than 0, so a new Kontrahent reports -1
		/// until a value is assigned.
		/// </summary>
		private int wojewodztwo = -1;
		private int panstwo = -1;
		/// <summary>
		/// Telefony and Cechy are untyped ArrayLists that the constructor leaves null, so they must
		/// be assigned before anything is added to them.
		/// </summary>
		private ArrayList telefony;
		private string www;
		private string email;
		private string nip = "";
		private string regon = "";
		private int rabatPrzySprzedazyId = -1;
		private int poziomCenPrzySprzedazyId = -1;
		private bool kredytKupiecki;
		/// <summary>
		/// kredytKupiecki and the KredytMaks fields default to false and 0, and nothing in this
		/// class compares the balances against them.
		/// </summary>
		private int kredytMaksLiczbaDokumentow;
		private decimal kredytMaksWartoscDokumentu;
		private decimal kredytMaksWartoscpoznionegoKredytu;
		private decimal kredytMaksWartosc;
		private int kredytMaksLiczbaDniSpoznienia;
		private string uwagi;
		private int rodzajKontaktu = -1;
		private int grupa = -1;
		private string pracownikImie;
		private string pracownikNazwisko;
		private decimal sumaNaleznosci;
		private decimal sumaZobowiazan;
		private decimal splatyNaleznosci;
		private decimal splatyZobowiazan;
		private int liczbaKredytowanychDokumentow;
		private ArrayList cechy;
        private bool zablokowany;
        private int termin;
        private decimal procentGotowka;
        private bool nowyPracownik;
        public string PESEL { get; set; }

		public bool NowyPracownik
		{
			get { return nowyPracownik; }
			set { nowyPracownik = value; }
		}
    
        public decimal ProcentGotowka {
            get { return procentGotowka; }
            set { procentGotowka = value; }
        }

        public int Termin {
            get { return termin; }
            set { termin = value; }
        }

        /// <summary>
        /// Builds "ul. {Ulica} {NrDomu}" and appends "/" plus NrLokalu only when NrLokalu is
        /// non-empty. For example, Ulica "Lipowa", NrDomu "5" and NrLokalu "2" give "ul. Lipowa
        /// 5/2", while NrLokalu "" gives "ul. Lipowa 5". string.Format renders a null Ulica or
        /// NrDomu as empty text.
        /// </summary>
        public string GetAdres() {
			return string.Format("ul. {0} {1}{2}", 
				this.Ulica,
				this.NrDomu,
                (this.NrLokalu != null && this.NrLokalu.Length > 0 ? "/" + this.NrLokalu : "")
				);
        }

        public bool Zablokowany {
            get { return zablokowany; }
            set { zablokowany = value; }
        }

        public ArrayList Cechy {
            get { return cechy; }
            set { cechy = value; }
        }

		public int Grupa
		{
			get { return grupa; }
			set { grupa = value; }
		}

		public string PodstawowyPracownikImie
		{
			get { return pracownikImie; }
			set { pracownikImie = value; }
		}

		public string PodstawowyPracownikNazwisko
		{
			get { return pracownikNazwisko; }
			set { pracownikNazwisko = value; }
		}

		public int RodzajKontaktu
		{
			get { return rodzajKontaktu; }
			set { rodzajKontaktu = value; }
		}

		/// <summary>
		/// The stamp that upToDate compares against the server value.
		/// </summary>
		private long updateTimeStamp;
		public long UpdateTimeStamp {
			get {return updateTimeStamp; }
			set { updateTimeStamp = value; }
		}
		/// <summary>
		/// Returns true only when the stored stamp equals serverTimeStamp exactly; a newer or an
		/// older stamp both return false, so the result does not show which side is ahead.
		/// </summary>
		public bool upToDate(long serverTimeStamp) {
			return UpdateTimeStamp == serverTimeStamp;
		}

		public string Symbol
		{
			get
			{return symbol;
			}
			set
			{
				symbol = value;
			}
		}
		public string Nazwa
		{
			get
			{
				return nazwa;
			}
			set
			{
				nazwa = value;
			}
		}
		public string PelnaNazwa
		{
			get
			{
				return pelnaNazwa;
			}
			set
			{
				pelnaNazwa = value;
			}
		}

		public string Ulica
		{
			get
			{
				return ulica;
			}
			set
			{
				ulica = value;
			}
		}
		public string NrDomu
		{
			get
			{
				return nrDomu;
			}
			set
			{
				nrDomu = value;
			}
		}
		public string NrLokalu
		{
			get
			{
				return nrLokalu;
			}
			set
			{
				nrLokalu = value;
			}
		}

		public string Miejscowosc
		{
			get
			{
				return miejscowosc;
			}
			set
			{
				miejscowosc = value;
			}
		}
		public string KodPocztowy
		{
			get
			{
				return kodPocztowy;
			}
			set
			{
				kodPocztowy = value;
			}
		}

		public int Wojewodztwo
		{
			get
			{
				return wojewodztwo;
			}
			set
			{
				wojewodztwo = value;
			}
		}
		public int Panstwo
		{
			get
			{
				return panstwo;
			}
			set
			{
				panstwo = value;
			}
		}

		public ArrayList Telefony
		{
			get
			{
				return telefony;
			}
			set
			{
				telefony = value;
			}
		}
		
		public string NIP
		{
			get
			{
				return nip;
			}
			set
			{
				nip = value;
			}
		}
		public string REGON
		{
			get
			{
				return regon;
			}
			set
			{
				regon = value;
			}
		}
		public int RabatPrzySprzedazyId
		{
			get
			{
				return rabatPrzySprzedazyId;
			}
			set
			{
				rabatPrzySprzedazyId = value;
			}
		}
		public int PoziomCenPrzySprzedazyId
		{
			get
			{
				return poziomCenPrzySprzedazyId;
			}
			set
			{
				poziomCenPrzySprzedazyId = value;
			}
		}
		public string WWW
		{
			get
			{
				return www;
			}
			set
			{
				www = value;
			}
		}
		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
		}
		public bool KredytKupiecki
		{
			get
			{
				return kredytKupiecki;
			}
			set
			{
				kredytKupiecki = value;
			}
		}
		public int KredytMaksLiczbaDokumentow
		{
			get
			{
				return kredytMaksLiczbaDokumentow;
			}
			set
			{
				kredytMaksLiczbaDokumentow = value;
			}
		}
		public decimal KredytMaksWartoscDokumentu
		{
			get
			{
				return kredytMaksWartoscDokumentu;
			}
			set
			{
				kredytMaksWartoscDokumentu = value;
			}
		}
		/// <summary>
		/// Backed by kredytMaksWartoscpoznionegoKredytu, whose spelling differs from the property
		/// name.
		/// </summary>
		public decimal KredytMaksWartoscSpoznionegoKredytu
		{
			get
			{
				return kredytMaksWartoscpoznionegoKredytu;
			}
			set
			{
				kredytMaksWartoscpoznionegoKredytu = value;
			}
		}
		public decimal KredytMaksWartosc
		{
			get
			{
				return kredytMaksWartosc;
			}
			set
			{
				kredytMaksWartosc = value;
			}
		}
		public int KredytMaksLiczbaDniSpoznienia
		{
			get
			{
				return kredytMaksLiczbaDniSpoznienia;
			}
			set
			{
				kredytMaksLiczbaDniSpoznienia = value;
			}
		}
		public string Uwagi
		{
			get
			{
				return uwagi;
			}
			set
			{
				uwagi = value;
			}
		}
		public decimal SumaNaleznosci
		{
			get
			{
				return sumaNaleznosci;
			}
			set
			{
				sumaNaleznosci = value;
			}
		}
		public decimal SumaZobowiazan
		{
			get
			{
				return sumaZobowiazan;
			}
			set
			{
				sumaZobowiazan = value;
			}
		}
		public decimal SplatyNaleznosci
		{
			get
			{	
				return splatyNaleznosci;
			}
			set
			{
				splatyNaleznosci = value;
			}
		}
		public decimal SplatyZobowiazan
		{
			get
			{
				return splatyZobowiazan;
			}
			set
			{
				splatyZobowiazan = value;
			}
		}
		public int LiczbaKredytowanychDokumentow
		{
			get
			{
				return liczbaKredytowanychDokumentow;
			}
			set
			{
				liczbaKredytowanychDokumentow = value;
			}
		}
		/// <summary>
		/// Both assignments repeat the language default of 0; the other fields keep their
		/// initialisers.
		/// </summary>
		public Kontrahent()
		{
			sumaNaleznosci = 0m;
			liczbaKredytowanychDokumentow = 0;
		}
	}
}
