// Stands in for Microsoft.WindowsMobile.PocketOutlook (the device's e-mail): the accounts are the
// folders of the mail store (Poczta beside this library), and Send writes the message with its
// attachments as an .eml file into the account's Outbox folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum Importance
    {
        Normal
    }

    public class OutlookSession : IDisposable
    {
        private readonly EmailAccountCollection emailAccounts = new EmailAccountCollection();

        public OutlookSession()
        {
            string poczta = Path.Combine(Path.GetDirectoryName(typeof(OutlookSession).Assembly.Location), "Poczta");
            if (Directory.Exists(poczta))
            {
                string[] konta = Directory.GetDirectories(poczta);
                Array.Sort(konta, StringComparer.Ordinal);
                foreach (string konto in konta)
                    emailAccounts.Dodaj(new EmailAccount(konto));
            }
        }

        public EmailAccountCollection EmailAccounts
        {
            get { return emailAccounts; }
        }

        public void Dispose()
        {
        }
    }

    public class EmailAccountCollection
    {
        private readonly List<EmailAccount> konta = new List<EmailAccount>();

        internal void Dodaj(EmailAccount konto)
        {
            konta.Add(konto);
        }

        public int Count
        {
            get { return konta.Count; }
        }

        public EmailAccount this[int index]
        {
            get { return konta[index]; }
        }
    }

    public class EmailAccount
    {
        internal readonly string Katalog;

        internal EmailAccount(string katalog)
        {
            Katalog = katalog;
        }

        public string Name
        {
            get { return Path.GetFileName(Katalog); }
        }
    }

    public class Recipient
    {
        public Recipient(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }
    }

    public class RecipientCollection : List<Recipient>
    {
    }

    public class Attachment
    {
        /// <summary>
        /// The file must exist when the attachment is made, as on the device.
        /// </summary>
        public Attachment(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Nie znaleziono pliku załącznika.", fileName);
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    public class AttachmentCollection : List<Attachment>
    {
    }

    public class EmailMessage
    {
        private readonly RecipientCollection to = new RecipientCollection();
        private readonly AttachmentCollection attachments = new AttachmentCollection();

        public string BodyText { get; set; }

        public string Subject { get; set; }

        public Importance Importance { get; set; }

        public RecipientCollection To
        {
            get { return to; }
        }

        public AttachmentCollection Attachments
        {
            get { return attachments; }
        }

        /// <summary>
        /// Puts the message into the account's Outbox folder, from where the device would send it.
        /// </summary>
        public void Send(EmailAccount account)
        {
            string outbox = Path.Combine(account.Katalog, "Outbox");
            Directory.CreateDirectory(outbox);
            using (MailMessage wiadomosc = new MailMessage())
            {
                // The sender address is a fixed one, with the account folder's name as display
                // name; on the device the message goes out from the account's own address.
                wiadomosc.From = new MailAddress("pda@localhost", account.Name);
                foreach (Recipient r in to)
                    wiadomosc.To.Add(new MailAddress(r.Address, r.Name));
                wiadomosc.Subject = Subject;
                wiadomosc.SubjectEncoding = new UTF8Encoding(false);
                wiadomosc.Body = BodyText;
                wiadomosc.BodyEncoding = new UTF8Encoding(false);
                wiadomosc.Priority = MailPriority.Normal;
                foreach (Attachment a in attachments)
                    wiadomosc.Attachments.Add(new System.Net.Mail.Attachment(a.FileName));
                SmtpClient klient = new SmtpClient();
                klient.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                klient.PickupDirectoryLocation = outbox;
                klient.Send(wiadomosc);
            }
        }
    }
}
