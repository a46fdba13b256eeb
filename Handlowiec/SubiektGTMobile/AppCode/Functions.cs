/*
 * Enum of operation identifiers, grouped by comments into kontrahenci, towary and dokumenty
 * sections; values are implicit, with FindKontrahent at 0 and each later member one higher.
 */
namespace SubiektGTMobile.AppCode
{
    public enum Functions
    {
        //metody szukajco-wybieracze
        //kontrahenci
        FindKontrahent,
        FindKontrahentInstynkt,
        GetMoreKontrahent,
        Loguj,
        ViewKontrahentDetails,
        UpdateKontrahent,
        UpdateKontrahentFromLocal,
        AddKontrahent,
        AddKontrahentFromLocal,
        pokazNaleznosci,
        
        //towary
        FindTowar,
        FindTowarInstynkt,
        GetMoreTowar,
        ViewTowarDetails,
        ViewKompletDetails,
        dostepnosc,
        
        //dokumenty
        ZapiszDokument,
        ZapiszKP,
        FindDocuments,
        GetMoreDokuments,
        ViewDokumentDetails,
        Bufor,
		Email,
		
		/// <summary>
		/// PrzeterminowaneNaleznosci and GetTowarId follow Email outside any commented group;
		/// inserting a member earlier shifts every later numeric value.
		/// </summary>
		PrzeterminowaneNaleznosci,
        GetTowarId
    }
}
