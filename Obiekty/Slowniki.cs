/*
 * TableEnum names dictionaries, and GT_ReadOnlySynchronizedTables maps 16 of its 23 members to
 * table names in a static Hashtable that the static constructor fills once.
 */
using System.Collections;

namespace Obiekty
{
	public enum TableEnum
	{
		KontrahenciCechy,
		KontrahenciGrupy,
		Panstwa,
		KontrahenciParametry,
		Rabaty,
		RodzajeKontaktow,
		Wojewodztwa,
		TowaryCechy,
		TowaryGrupy,
		TowaryNazwyWlasne,
		TowaryPoziomyCen,
		StawkiVAT,
		Kategorie,
		ParametryDokumentow,
		Uprawnienia,
		Promocje,
		PromocjeTowary,
		PromocjeKontrahenci,
	    DanePodmiotu,
	    Numeracja,
	    Definiowalne,
		PolaWlasneDokumenty,
		FlagiWlasne
	}

	public static class GT_ReadOnlySynchronizedTables
	{
		private static Hashtable tableNames;

		/// <summary>
		/// Returns the same shared Hashtable every time. Lookups must use TableEnum keys, because a
		/// boxed int never equals a boxed enum key.
		/// </summary>
		public static Hashtable TableNames
		{
			get { return GT_ReadOnlySynchronizedTables.tableNames; }
		}

		static GT_ReadOnlySynchronizedTables()
		{
			tableNames = new Hashtable();
			// Add throws on a duplicate key, so each member can appear only once. Members with no
			// entry here, such as Uprawnienia or FlagiWlasne, come back as null from the indexer.
			tableNames.Add(TableEnum.KontrahenciCechy, "sl_CechaKh");
			tableNames.Add(TableEnum.KontrahenciGrupy, "sl_GrupaKh");
			tableNames.Add(TableEnum.Panstwa, "sl_Panstwo");
			tableNames.Add(TableEnum.KontrahenciParametry, "kh_Parametr");
			tableNames.Add(TableEnum.Rabaty, "sl_Rabat");
			tableNames.Add(TableEnum.RodzajeKontaktow, "sl_RodzajKontaktu");
			tableNames.Add(TableEnum.Wojewodztwa, "sl_Wojewodztwo");
			tableNames.Add(TableEnum.TowaryCechy, "sl_CechaTw");
			tableNames.Add(TableEnum.TowaryGrupy, "sl_GrupaTw");
			// TowaryNazwyWlasne and TowaryPoziomyCen share the value tw_Parametr, so the table
			// name alone cannot tell them apart.
			tableNames.Add(TableEnum.TowaryNazwyWlasne, "tw_Parametr");
			tableNames.Add(TableEnum.TowaryPoziomyCen, "tw_Parametr");
			tableNames.Add(TableEnum.StawkiVAT, "sl_StawkaVAT");
			tableNames.Add(TableEnum.Kategorie, "sl_Kategoria");
			tableNames.Add(TableEnum.Promocje, "dok_Promocja");
			tableNames.Add(TableEnum.PromocjeKontrahenci, "dok_PromocjaKontrahent");
			tableNames.Add(TableEnum.PromocjeTowary, "dok_PromocjaTowar");
		}
	}
}
