/*
 * KPResult holds the values that KP.UzupelnijDane copies into a KP (NumerPelny, Id, Tytulem), plus
 * a Wartosc and a Rozliczenia table that the copy leaves alone.
 */
using System.Collections;

namespace Obiekty
{
	public class KPResult
	{
		/// <summary>
		/// An untyped Hashtable that stays null until assigned; nothing here fixes its key or value
		/// types.
		/// </summary>
		private Hashtable rozliczenia;
		public Hashtable Rozliczenia
		{
			get 
			{ 
				return this.rozliczenia; 
			}
			set 
			{
				this.rozliczenia = value;
			}
		}
		private string numerPelny;
		private int id;
		private string tytulem;
		private decimal wartosc;

		public decimal Wartosc
		{
			get { return wartosc; }
			set { wartosc = value; }
		}

		public string NumerPelny
		{
			get 
			{ 
				return this.numerPelny; 
			}
			set
			{
				this.numerPelny = value;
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

		public string Tytulem
		{
			get
			{
				return this.tytulem;
			}
			set
			{
				this.tytulem = value;
			}
		}
	}
}
