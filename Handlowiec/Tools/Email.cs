/*
 * Sends a transaction confirmation e-mail with one attached file through a Pocket Outlook session
 * on the device, and lists the names of the e-mail accounts configured there. Each member opens
 * its own OutlookSession, and the using blocks dispose it on return or throw. Konta returns names
 * in the same index order that Wyslij searches, so its element 0 is the account used when no name
 * is given.
 */
using System;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Text;
using System.Collections.Generic;

namespace Tools
{
    public class Email
    {

        /// <summary>
        /// Funkcja wysyłająca maila przy pomocy programu Outlook.
        /// </summary>
        public static void Wyslij(string adresEmial, string plik, string nazwaKonta)
        {
            try
            {
                using (OutlookSession os = new OutlookSession())
                {
                    EmailMessage zawartoscListu = new EmailMessage();
                    // The body wording depends on Tools.JestNavireo, the same switch Globals uses
                    // for its names.
                    StringBuilder bodyText = new StringBuilder("WAŻNE: Niniejszy list został utworzony automatycznie przez system");
                    if(!Tools.JestNavireo)
                    {
                        bodyText.Append(" \"mobilny Subiekt\" ");
                    }
                    else
                    {
                        bodyText.Append(" \"Navireo Sprzedaż mobilna\" ");
                    }

                    bodyText.Append( "i wysłany na adres e-mail podany przy zawieraniu transakcji handlowej.");

                    zawartoscListu.BodyText = bodyText.ToString();
                    // The address is used both as the recipient's address and as the display name.
                    zawartoscListu.To.Add(new Recipient(adresEmial, adresEmial));
                    zawartoscListu.Importance = Importance.Normal;
                    zawartoscListu.Subject = "Potwierdzenie transakcji";
                    // plik is a file path, and it is attached before any account is checked.
                    zawartoscListu.Attachments.Add(new Attachment(plik));

                    // With no account configured, this throws. A null or empty nazwaKonta sends
                    // through the first account; otherwise the first account whose name matches
                    // ignoring case sends and the method returns, and if none matches it throws.
                    if (os.EmailAccounts.Count == 0)
                    {
                        throw new System.Exception("Brak skonfigurowanego konta pocztowego w programie Outlook.");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(nazwaKonta))
                        {
                            zawartoscListu.Send(os.EmailAccounts[0]); 
                        }
                        else
                        {
                            for (int i = 0; i < os.EmailAccounts.Count; i++)
                            {

                                // ToUpper uses the current culture, so the name match follows that
                                // culture's casing rules.
                                if(os.EmailAccounts[i].Name.ToUpper().Equals(nazwaKonta.ToUpper()))
                                {
                                    zawartoscListu.Send(os.EmailAccounts[i]);
                                    return;
                                }
                             
                            }

                            throw new System.Exception("Błędnia nazwa konta pocztowego");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Every failure, including the two thrown above, is rewrapped with this prefix and
                // keeps the original as the inner exception, so the caller sees, for example, the
                // prefix followed by "Błędnia nazwa konta pocztowego".
                throw new System.Exception("Wystąpił błąd przy wysyłaniu wiadomości e-mail: " + e.Message, e);
            }
        }

        /// <summary>
        /// Funkcja pobierająca listę kont Email.
        /// </summary>
        public static string[] Konta
        {
            // Unlike Wyslij, errors here propagate unwrapped, and with no accounts the result is
            // an empty array.
            get
            {
                using (OutlookSession os = new OutlookSession())
                {
                    System.Collections.Generic.List<string> acc = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < os.EmailAccounts.Count; i++)
                    {
                        acc.Add(os.EmailAccounts[i].Name);
                    }
                    return acc.ToArray();
                }
            }
        }
    }
}
