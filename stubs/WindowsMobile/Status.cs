// Stands in for Microsoft.WindowsMobile.Status (the device's system-state notifications): the
// radio state, read from this machine's network interfaces, and its change notification.
using System;
using System.Net.NetworkInformation;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        ComStateRadio
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class ChangeEventArgs : EventArgs
    {
        private readonly object newValue;

        internal ChangeEventArgs(object newValue)
        {
            this.newValue = newValue;
        }

        public object NewValue
        {
            get { return newValue; }
        }
    }

    /// <summary>
    /// The radio is on (1) while the machine has a network interface that is up, the loopback
    /// one included, since the server may run on this machine; otherwise off (0). Changed is
    /// raised when a change of the machine's addresses turns it on or off.
    /// </summary>
    public class SystemState
    {
        private readonly object zamek = new object();
        private int wartosc;

        public SystemState(SystemProperty property)
        {
            wartosc = Radio();
            try
            {
                NetworkChange.NetworkAddressChanged += delegate { Sprawdz(); };
            }
            catch (Exception)
            {
                // Without change notices the state is still read anew on every CurrentValue.
            }
        }

        public object CurrentValue
        {
            get
            {
                Sprawdz();
                return wartosc;
            }
        }

        public event ChangeEventHandler Changed;

        private void Sprawdz()
        {
            int nowa = Radio();
            ChangeEventHandler h;
            lock (zamek)
            {
                if (nowa == wartosc)
                    return;
                wartosc = nowa;
                h = Changed;
            }
            if (h != null)
                h(this, new ChangeEventArgs(nowa));
        }

        private static int Radio()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    if (ni.OperationalStatus == OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        return 1;
            }
            catch (NetworkInformationException)
            {
            }
            return 0;
        }
    }
}
