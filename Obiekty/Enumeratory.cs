/*
 * Enumerations shared by the document code: DokumentEnum, KontrolaWartosciEnum, PoleDokumentu,
 * RodzajProguEnum and StatusDokumentuEnum; the first and last pin explicit numbers, the rest count
 * up from 0.
 */
namespace Obiekty
{
	#region Dokumenty
	
	public enum DokumentEnum
	{
		FS = 0,
		RS = 1,
		ZK = 2,
		PZ = 3,
		WZ = 4,
		KP = 5,
		PA = 6,
		PAi = 7,
		FSz = 8,
		FSzal = 9,
		FSzk = 10,
		FSzc = 11,
		ZKzal = 12,
		Undefined = 13
	}	

	public enum KontrolaWartosciEnum
	{
		wylaczona,
		ostrzezenie,
		blokada
	}

	public enum PoleDokumentu
	{
		kategoria,
		tytul,
		podtytul,
		rodzajCeny,
		poziomCeny,
		miejsceWyst
	}

	public enum RodzajProguEnum
	{
		wartoscNetto,
		wartoscBrutto,
		wartoscNettoWStawce
	}

	/// <summary>
	/// Values 2 to 5 have no name, so casting one of them gives an enum value that prints as a bare
	/// number.
	/// </summary>
	public enum StatusDokumentuEnum
	{
		Wycofany = 0,
		Wywolany = 1,
		BezRezerwacji = 6,
		Zarezerwowany = 7,
		Zrealizowany = 8
	}

	#endregion Dokumenty
}
