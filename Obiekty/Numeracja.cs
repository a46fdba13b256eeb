/*
 * Numeracja is a plain settings holder with no logic: a counter Numer, the Skrot and Rozszerzenie
 * strings, and LamPrzezMiesiac, LamPrzezRok and LamPrzezMagazyn, which nothing here links
 * together.
 */
namespace Obiekty
{
	public class Numeracja
	{
		private string rozszerzenie;
		private int numer;
		private bool lamPrzezMiesiac;
		private bool lamPrzezRok;
		/// <summary>
		/// A string, unlike the two bool LamPrzez fields, so it can be null as well as empty.
		/// </summary>
		private string lamPrzezMagazyn;
		private string skrot;

		public string Skrot
		{
			get { return skrot; }
			set { skrot = value; }
		}


		public bool LamPrzezMiesiac
		{
			get
			{
				return this.lamPrzezMiesiac;
			}
			set
			{
				this.lamPrzezMiesiac = value;
			}
		}

		public bool LamPrzezRok
		{
			get
			{
				return this.lamPrzezRok;
			}
			set
			{
				this.lamPrzezRok = value;
			}
		}

		public string LamPrzezMagazyn
		{
			get
			{
				return this.lamPrzezMagazyn;
			}
			set
			{
				this.lamPrzezMagazyn = value;
			}
		}

		public int Numer
		{
			get
			{
				return this.numer;
			}
			set
			{
				this.numer = value;
			}
		}

		public string Rozszerzenie
		{
			get
			{
				return this.rozszerzenie;
			}
			set
			{
				this.rozszerzenie = value;
			}
		}

		public Numeracja()
		{
		}
	}
}
