/*
 * Telefon holds five fields and overrides Equals so that two instances compare equal only when all
 * five match.
 */
using System;

namespace Obiekty {
    public class Telefon {
        /// <summary>
        /// These are the values the parameterless constructor keeps: telefonCzyFaks true, rodzaj 1,
        /// empty numer and nazwa, and domyslny false.
        /// </summary>
        private bool telefonCzyFaks = true;
        private byte rodzaj = 1;
        private string numer = "";
        private string nazwa = "";
        private bool domyslny;

        public bool Domyslny {
            get {
                return domyslny;
            }
            set {
                domyslny = value;
            }
        }

        public string Nazwa {
            get {
                return nazwa;
            }
            set {
                nazwa = value;
            }
        }

        public string Numer {
            get {
                return numer;
            }
            set {
                numer = value;
            }
        }

        public byte Rodzaj {
            get {
                return rodzaj;
            }
            set {
                rodzaj = value;
            }
        }

        public bool TelefonCzyFaks {
            get {
                return telefonCzyFaks;
            }
            set {
                telefonCzyFaks = value;
            }
        }

        public Telefon(bool telefonCzyFaks, byte rodzaj, string numer, string nazwa, bool domyslny) {
            this.telefonCzyFaks = telefonCzyFaks;
            this.rodzaj = rodzaj;
            // Only nazwa is turned from null into ""; a null numer is stored as it is.
            this.nazwa = nazwa == null ? "" : nazwa;
            this.numer = numer;
            this.domyslny = domyslny;
        }

        public Telefon() {
        }


        /// <summary>
        /// Requires exactly the same runtime type. Before comparing, it replaces its own null nazwa
        /// with "", so the call can change this object. A null numer on this side throws, and a
        /// null Nazwa on the other side never matches. String comparisons are ordinal and
        /// case-sensitive.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || this.GetType() != obj.GetType()) {
                return false;
            }

            Telefon tel2 = (Telefon)obj;
            if (this.nazwa == null) this.nazwa = "";
            return this.telefonCzyFaks == tel2.TelefonCzyFaks &&
                this.rodzaj == tel2.Rodzaj &&
                this.numer.Equals(tel2.Numer) &&
                this.nazwa.Equals(tel2.Nazwa) &&
                this.domyslny == tel2.Domyslny;
        }
    }
}
