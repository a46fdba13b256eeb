/*
 * Pozycja is a document line that first holds a live Towar and later keeps flat copies of its
 * data. The full constructor, getCena and PreparePozycja all read the Towar, so they need it
 * present. PreparePozycja copies the product fields into the line, clears the reference and hands
 * the Towar back, after which only the copied fields can be used.
 */
namespace Obiekty
{
	public class Pozycja
	{
		private Towar towar;

		public Towar Towar
		{
			get { return towar; }
			set { towar = value; }
		}

		private decimal ilosc;
		private decimal rabat;
		private decimal cenaNettoPrzedRabatem;
		private decimal cenaBruttoPrzedRabatem;
		private string jm;
		private int towarId;
		private string twNazwa, twOpis;
		private decimal vatProcent;
		private string twSymbol;

		private int vatId;

		public string VATNazwa
		{
			get { return vatNazwa; }
			set { vatNazwa = value; }
		}

		private string vatNazwa;
		private string twPkwiu;
		private int twRodzaj;
		/// <summary>
		/// A nullable id reached only through ZwrocTymczasoweId and UstawTymczasoweId; it is null
		/// until set.
		/// </summary>
		private int? tymczasoweId;

		public int? ZwrocTymczasoweId()
		{
			return tymczasoweId;
		}

		public void UstawTymczasoweId(int? id)
		{
			tymczasoweId = id;
		}


		public string TwPkwiu
		{
			get { return twPkwiu; }
			set { twPkwiu = value; }
		}

		public string TwSymbol
		{
			get { return twSymbol; }
			set { twSymbol = value; }
		}

		public decimal VatProcent
		{
			get { return vatProcent; }
			set { vatProcent = value; }
		}

		public string TwOpis
		{
			get { return twOpis; }
			set { twOpis = value; }
		}

		public string TwNazwa
		{
			get { return twNazwa; }
			set { twNazwa = value; }
		}

		public string Jm
		{
			get { return jm; }
			set { jm = value; }
		}

		public decimal Ilosc
		{
			get { return ilosc; }
			set { ilosc = value; }
		}

		public decimal Rabat
		{
			get { return rabat; }
			set { rabat = value; }
		}

		public int TowarId
		{
			get { return towarId; }
			set { towarId = value; }
		}

		public int TwRodzaj
		{
			get { return twRodzaj; }
			set { twRodzaj = value; }
		}

		public int VatId
		{
			get { return vatId; }
			set { vatId = value; }
		}

		public decimal CenaNettoPrzedRabatem
		{
			get { return cenaNettoPrzedRabatem; }
			set { cenaNettoPrzedRabatem = value; }
		}

		public decimal CenaBruttoPrzedRabatem
		{
			get { return cenaBruttoPrzedRabatem; }
			set { cenaBruttoPrzedRabatem = value; }
		}

		public Pozycja()
		{
		}

		public Pozycja(Towar towar, decimal rabat, decimal ilosc, decimal procentVAT, decimal cenaNettoPrzedRabatem, decimal cenaBruttoPrzedRabatem, int vatId, string pkwiu, int twRodzaj)
		{
			this.towar = towar;
			this.rabat = rabat;
			this.ilosc = ilosc;
			this.towarId = towar.id;
            this.twRodzaj = twRodzaj;
			
			// Rodzaj 4 is the value of Towar.RodzajeEnum.Opakowanie. For it the passed procentVAT
			// and vatId are ignored, and 0 and vatId 5 are stored instead.
			if (twRodzaj == 4) {
                vatProcent = 0;
                this.vatId = 5;
            } else {
                vatProcent = procentVAT;
                this.vatId = vatId;
            }

			this.cenaNettoPrzedRabatem = cenaNettoPrzedRabatem;
			this.cenaBruttoPrzedRabatem = cenaBruttoPrzedRabatem;
			this.twPkwiu = pkwiu;
		}

		/// <summary>
		/// When zVat is true it reads brutto, and when false it reads netto, which is the opposite
		/// sense to the flag of Towar.GetCena. Unlike that method it neither multiplies by
		/// JednostkaPrzelicznik nor rounds. A missing poziomCeny key throws NullReferenceException
		/// rather than ArgumentException.
		/// </summary>
		public decimal getCena(bool zVat, int poziomCeny)
		{
			if (zVat)
			{
				return ((Cena)towar.Ceny[poziomCeny]).brutto;
			}
			else
			{
				return ((Cena)towar.Ceny[poziomCeny]).netto;
			}
		}

		/// <summary>
		/// Metoda garantuje brak referencji na obiekty towaru w pozycji. W rezultacie powróci obiekt towaru skutkujący jego usunięciem.
		/// </summary>
		public Towar PreparePozycja(int poziomCeny)
		{
			this.towarId = towar.id;
			this.twNazwa = towar.Nazwa;
			this.twOpis = towar.Opis;
			this.jm = towar.Jednostka;
			this.twSymbol = towar.Symbol;
			this.twPkwiu = towar.PKWiU;
			this.twRodzaj = towar.Rodzaj;
			
			// Applies the same rodzaj-4 rule as the constructor to vatId, but vatProcent is left
			// unchanged and keeps whatever it already held.
			if (twRodzaj == 4) {
				vatId = 5;
			} else {
				vatId = towar.SprzedazVatId;
			}
			Towar temp = towar;
			// Once the reference is cleared, getCena and any further PreparePozycja call have no
			// Towar to read and throw NullReferenceException.
			towar = null;

			return temp;
		}


	}
}
