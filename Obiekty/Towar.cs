/*
 * Towar is a mutable record whose prices live in the Ceny Hashtable, keyed by price level. GetCena
 * turns one entry into a price by scaling it with JednostkaPrzelicznik and rounding, and upToDate
 * compares UpdateTimeStamp with a value from the caller. The other members are plain get/set
 * properties.
 */
using System;
using System.Collections;

namespace Obiekty
{
	public class Towar
	{
		/// <summary>
		/// A public field that Pozycja and TowarSyncInfo read directly; it defaults to 0.
		/// </summary>
		public int id;
		private string symbol;
		private string nazwa;
		private int rodzaj;
		private string opis;
		private string jednostka;
		/// <summary>
		/// Defaults to 0, so until it is set GetCena returns 0 for every level.
		/// </summary>
		private decimal jednostkaPrzelicznik;
		private int grupa;
		private int rabatDomyslny;

		private decimal iloscDostepna;
		private decimal iloscZarezerwowana;
		
		/// <summary>
		/// Null until assigned; GetCena expects int keys and Cena values.
		/// </summary>
		private Hashtable ceny;
		private int sprzedazVatId;

		public FlagaWlasna FlagaWlasna
		{
			get { return flagaWlasna; }
			set { flagaWlasna = value; }
		}


		public bool Mobilny
		{
			get { return mobilny; }
			set { mobilny = value; }
		}

		public int ZdjecieId
		{
			get { return zdjecieId; }
			set { zdjecieId = value; }
		}

		public string PKWiU
		{
			get { return pkwiu; }
			set { pkwiu = value; }
		}

		public bool Zablokowany
		{
			get { return zablokowany; }
			set { zablokowany = value; }
		}

		public decimal JednostkaPrzelicznik
		{
			get { return jednostkaPrzelicznik; }
			set { jednostkaPrzelicznik = value; }
		}

		public string KodKreskowy
		{
			get { return kodKreskowy; }
			set { kodKreskowy = value; }
		}

		public ArrayList KodyKreskowe 
		{
			get { return kodyKreskowe; }
			set { kodyKreskowe = value; }
		}

		private long updateTimeStamp;
		/// <summary>
		/// upToDate does not consult this field; it checks only UpdateTimeStamp.
		/// </summary>
		private long updateTimeStampStan;
		private string kodKreskowy;
		private ArrayList kodyKreskowe;
		private bool zablokowany;

		private string pkwiu;

		private int zdjecieId;

		public long UpdateTimeStamp 
		{
			get {return updateTimeStamp; }
			set { updateTimeStamp = value; }
		}

		public long UpdateTimeStampStan
		{
			get { return updateTimeStampStan; }
			set { updateTimeStampStan = value; }
		}

		/// <summary>
		/// Uses exact equality only, so a difference in either direction returns false.
		/// </summary>
		public bool upToDate(long serverTimeStamp)
		{
			return UpdateTimeStamp == serverTimeStamp;
		}

		public int AsortymentPowiazany
		{
			get
			{
				return asortymentPowiazany;
			}
			set
			{
				asortymentPowiazany = value;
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
		public Hashtable Ceny
		{
			get
			{
				return ceny;
			}
			set
			{
				ceny = value;
			}
		}
		public decimal IloscDostepna
		{
			get
			{
				return iloscDostepna;
			}
			set
			{
				iloscDostepna = value;
			}
		}
		public decimal IloscZarezerwowana
		{
			get
			{
				return iloscZarezerwowana;
			}
			set
			{
				iloscZarezerwowana = value;
			}
		}


		public int RabatDomyslny
		{
			get
			{
				return rabatDomyslny;
			}
			set
			{
				rabatDomyslny = value;
			}
		}

		public string Symbol
		{
			get
			{
				return symbol;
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
		public int Rodzaj
		{
			get
			{
				return rodzaj;
			}
			set
			{
				rodzaj = value;
			}
		}
		public string Opis
		{
			get
			{
				return opis;
			}
			set
			{
				opis = value;
			}
		}
		public string Jednostka
		{
			get
			{
				return jednostka;
			}
			set
			{
				jednostka = value;
			}
		}

		public int Grupa
		{
			get
			{
				return grupa;
			}
			set
			{
				grupa = value;
			}
		}
		public int SprzedazVatId
		{
			get
			{
				return sprzedazVatId;
			}
			set
			{
				sprzedazVatId = value;
			}
		}

		private int asortymentPowiazany;

		private string uwagi;

		/// <summary>
		/// The values are powers of two, while rodzaj is stored as a plain int; Pozycja compares it
		/// with 4, the Opakowanie value.
		/// </summary>
		public enum RodzajeEnum
		{
			Towar = 1,
			Usługa = 2,
			Opakowanie = 4,
			Komplet = 8
		}
		private ArrayList cechy;
		
		public ArrayList Cechy
		{
			get
			{
				return cechy;
			}
			set
			{
				cechy = value;
			}
		}
		private FlagaWlasna flagaWlasna;

		private bool mobilny;

		public Towar()
		{
		}

		/// <summary>
		/// Throws ArgumentException when poziom is not a key, and NullReferenceException when Ceny
		/// is null. A true netto flag picks netto, and false picks brutto. The chosen price is
		/// multiplied by JednostkaPrzelicznik and passed to Math.Round(cena, 2), which rounds
		/// halves to even. For example, netto 2.50 with przelicznik 12 gives 30.00, and 10.125 with
		/// przelicznik 1 gives 10.12.
		/// </summary>
		public decimal GetCena(bool netto, int poziom)
		{
			// ContainsKey boxes poziom as an int, so prices stored under any other numeric key
			// type are reported as missing.
			if (!ceny.ContainsKey(poziom))
			{
				throw new ArgumentException();
			}
			else
			{
				decimal cena;
				if (netto)
				{
					cena = ((Cena)ceny[poziom]).netto * this.jednostkaPrzelicznik;
				}
				else
				{
					cena = ((Cena)ceny[poziom]).brutto * this.jednostkaPrzelicznik;
				}
				return Math.Round(cena, 2);
			}
		}
	}
}
