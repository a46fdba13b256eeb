/*
 * Wydruk holds a print as raw bytes, optional text, a number and a type code that defaults to
 * TEKSTOWY.
 */
using System;

namespace Obiekty
{
	public class Wydruk
	{
		public enum TypWydruku
		{
			TEKSTOWY = 1,
			GRAFICZNY
		}

		private byte[] data;
		private int type;
		private string tekst;
		private string numer;

		public byte[] Data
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

		public int Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Decodes data as UTF-8 only when tekst is null or empty, then caches the result. data
		/// must be non-null in that case, and an empty result is decoded again on every call.
		/// </summary>
		public string Tekst_Get()
		{
			if(String.IsNullOrEmpty(tekst))
			{
				System.Text.UTF8Encoding enkoder = new System.Text.UTF8Encoding();
				tekst = enkoder.GetString(data, 0, data.Length);
			}
			return tekst;
		}

		public void Tekst_Set(string value)
		{
			this.tekst = value;
		}

		public string Numer
		{
			get
			{
				return numer;
			}
			set
			{
				numer = value;
			}
		}

		/// <summary>
		/// Replaces every '/' in numer with '_' and appends .txt for TEKSTOWY or .pdf for any other
		/// type: "A/1" gives "A_1.txt".
		/// </summary>
		public string GetNazwaPliku()
		{
	        return numer.Replace('/', '_') + (type == (int)TypWydruku.TEKSTOWY ? ".txt" : ".pdf");
		}

		public Wydruk()
		{
			type = (int)TypWydruku.TEKSTOWY;
		}

		public Wydruk(string tekst, byte[] data, TypWydruku typ, string numer) : this()
		{
			this.data = data;
			this.tekst = tekst;
			this.type = (int)typ;
			this.numer = numer;
		}
	}
}
