/*
 * ZmianaZdjecia records one change with a Towar id, change ids and a byte payload, and holds the
 * kind of change as an int coded by ZmianaZdjeciaEnum.
 */
namespace Obiekty
{
	public enum ZmianaZdjeciaEnum
	{
		zmieniono,
		usunieto,
		koniecZmian
	}

	public class ZmianaZdjecia
	{
		#region Properties

		public string Blad
		{
			set {blad = value;}
			get {return blad;}
		}

		public int IdZmiany
		{
			set { idZmiany = value; }
			get { return idZmiany; }
		}

		public int NumerZmiany
		{
			set { numerZmiany = value; }
			get { return numerZmiany; }
		}
		
		public int IdTowaru
		{
			get { return idTowaru; }
			set { idTowaru = value; }
		}

		public int Id
		{
			get { return id; }
			set { id = value; }
		}
		
		/// <summary>
		/// An int property with the same name as the enum. Inside this class the name binds to the
		/// property, so the enum type needs the Obiekty prefix there.
		/// </summary>
		public int ZmianaZdjeciaEnum
		{
			get {return zmiana;}
			set {zmiana = value;}
		}

		public byte[] Zdejcie
		{
			get { return zdjecie;}
			set { zdjecie = value; }
		}
		#endregion
		#region Variables

		private int id;
		private int idTowaru;
		private int idZmiany;
		private int numerZmiany;
		private int zmiana; //ZmianaZdjeciaEnum
		private byte[] zdjecie;

		private string blad;
		#endregion

		/// <summary>
		/// Prints only idTowaru and idZmiany.
		/// </summary>
		public override string ToString()
		{
			return string.Format("Towar id:{0}, zmiana id:{1}",idTowaru,idZmiany);
		}

		public ZmianaZdjecia()
		{
		}

			
	}
}
