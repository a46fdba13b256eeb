/*
 * KP is a mutable record built on DokumentBase, and most of its members are plain get/set
 * properties over private fields with no validation or cross-field rules. Only two members add
 * behaviour. ZwrocNrSystemowyCzysty derives a copy of NrSystemowy stripped of separators.
 * UzupelnijDane copies the number, Id and Tytulem from a KPResult onto this object.
 */
using System;

namespace Obiekty
{
	public class KP : DokumentBase
	{
		/// <summary>
		/// Starts at -1 and stays so until Id is assigned, for example when UzupelnijDane copies
		/// KPResult.Id.
		/// </summary>
		private int id = -1;
		private string guid;
		public string GUID
		{
			get
			{
				return guid;
			}
			set
			{
				this.guid = value;
			}
		}

		/// <summary>
		/// Initialised to an empty string, unlike the other string fields here, which stay null
		/// until set.
		/// </summary>
		private string numerKP = string.Empty;
		private DateTime data;
		private int kategoriaId;
		private int kontrahentId;
		private string nazwaPelnaKontrahenta;
		private string opis;
		private string tytulem;
		private decimal wartoscPoczatkowaWaluta;
		private string wplacil;
		private string wystawil;
		private int idNaleznosci;
		private string numerNaleznosci;
		private string adresKh;
		private string nipKh;
		private string miastoKodKh;
		private string peselKh;
		private string nrSystemowy;

		public string PeselKh
		{
			get { return peselKh; }
			set { peselKh = value; }
		}

		public string AdresKh 
		{
			get { return this.adresKh; }
			set{this.adresKh = value;}
		}

		public string NipKh 
		{
			get{return this.nipKh;}
			set{this.nipKh = value;}
		}

		public string MiastoKodKh 
		{
			get{return this.miastoKodKh;}
			set{this.miastoKodKh = value;}
		}

		public string NrSystemowy
		{
			get { return this.nrSystemowy; }
			set { this.nrSystemowy = value; }
		}

		/// <summary>
		/// Removes every '[', ']', ':', '-' and '/' through chained Replace calls and keeps the
		/// other characters in order; for example "[A-1/2:3]" gives "A123". NrSystemowy must be set
		/// first, because calling Replace on a null field throws NullReferenceException.
		/// </summary>
		public string ZwrocNrSystemowyCzysty()
		{
			return nrSystemowy.Replace("[", "").Replace("]", "").Replace(":", "").Replace("-", "").Replace("/", "");
		}

		public string NumerKP
		{
			get
			{
				return numerKP;
			}

			set
			{
				numerKP = value;
			}
		}

		public string NumerNaleznosci
		{
			get
			{
				return numerNaleznosci;
			}

			set
			{
				numerNaleznosci = value;
			}
		}

		public string NazwaPelnaKontrahenta
		{
			set
			{
				nazwaPelnaKontrahenta = value;
			}
			get
			{
				return nazwaPelnaKontrahenta;
			}
		}

		public int IdNaleznosci
		{
			get
			{
				return idNaleznosci;
			}

			set
			{
				idNaleznosci = value;
			}
		}

		public int Id
		{
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}

		public DateTime Data
		{
			get
			{
				return data;
			}

			set
			{
				data = value;
			}
		}

		public int KategoriaId
		{
			get
			{
				return kategoriaId;
			}

			set
			{
				kategoriaId = value;
			}
		}

		public int KontrahentId
		{
			get
			{
				return kontrahentId;
			}

			set
			{
				kontrahentId = value;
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

		public string Tytulem
		{
			get
			{
				return tytulem;
			}

			set
			{
				tytulem = value;
			}
		}

		public decimal WartoscPoczatkowaWaluta
		{
			get
			{
				return wartoscPoczatkowaWaluta;
			}

			set
			{
				wartoscPoczatkowaWaluta = value;
			}
		}

		public string Wplacil
		{
			get
			{
				return wplacil;
			}

			set
			{
				wplacil = value;
			}
		}

		public string Wystawil
		{
			get
			{
				return wystawil;
			}

			set
			{
				wystawil = value;
			}
		}
    
        public KP()
        {
        }

		/// <summary>
		/// Copies NumerPelny into NumerKP, along with Id and Tytulem from res; every other field
		/// keeps its value, and a null res throws NullReferenceException.
		/// </summary>
		public void UzupelnijDane(KPResult res)
		{
			this.NumerKP = res.NumerPelny;
			this.Id = res.Id;
			this.Tytulem = res.Tytulem;
		}
	}
}
