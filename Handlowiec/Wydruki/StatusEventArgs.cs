using System;

namespace Wydruki
{
    public class StatusEventArgs : EventArgs
    {
        private string info;
        private StatusEnum status;
        /// <summary>
        /// Informacja tekstowa na temat bieżącego stanu komunikacji z drukarką
        /// </summary>
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        /// <summary>
        /// Status procesu komunikacji z drukarką
        /// </summary>
        public StatusEnum Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Tworzy listę wymaganych parametrów do wysłania
        /// </summary>
        /// <param name="info">Informacja tekstowa w rozumieniu klienta o stanie komunikacji z drukarką</param>
        /// <param name="status">Status procesu komunikacji z drukarką</param>
        public StatusEventArgs(string info, StatusEnum status)
        {
            this.Info = info;
            this.Status = status;
        }
    }
}
