/*
 * TowarSyncInfo describes one change to a Towar through an id, a change number and a type code
 * that ToString reads through RodzajZmianyEnum.
 */
namespace Obiekty
{
	public class TowarSyncInfo
	{
        public enum RodzajZmianyEnum
        {
            nowyLubZmieniony,
            usuniety,
            zmianaIlosci,
            koniecZmian
        }
		/// <summary>
		/// Stored as an int. The values 0 to 3 match RodzajZmianyEnum in declaration order, and
		/// ToString prints any other value as its number.
		/// </summary>
		private int typZmiany;
		private Towar towar;
		private int id;
		private int nrZmiany;
		private string blad;
		public string Blad
		{
			set{blad = value;}
			get{return blad;}
		}

		public int Id
		{
			set{id = value;}
			get{return id;}
		}

		public int NrZmiany
		{
			set{nrZmiany = value;}
			get{return nrZmiany;}
		}

		public int TypZmiany
		{
			set{typZmiany = value;}
			get{return typZmiany;}
		}

		public Towar Towar
		{
			set{towar = value;}
			get{return towar;}
		}

		public TowarSyncInfo()
		{
		}

		public TowarSyncInfo(int id, int rodzajZmiany, Towar towar, int nrZmiany)
		{
			this.id = id;
			this.nrZmiany = nrZmiany;
			typZmiany = rodzajZmiany;
			this.towar = towar;
		}

		/// <summary>
		/// Includes the Towar id and Nazwa only when a Towar is attached; otherwise it prints just
		/// the type and the change number.
		/// </summary>
		public override string ToString()
		{
			if(towar != null)
			{
				return string.Format("Towar Id:{0}, Nazwa:{1}, Typ zmiany:{2}, Nr zmiany:{3}",
					towar.id,towar.Nazwa,(RodzajZmianyEnum)typZmiany,nrZmiany);
			}
			else
			{
				return string.Format("Typ zmiany:{0}, Nr zmiany:{1}",
					(RodzajZmianyEnum)typZmiany,nrZmiany);
			}
		}
	}
}
