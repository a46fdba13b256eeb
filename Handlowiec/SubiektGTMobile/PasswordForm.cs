using EVNENIX;

namespace SubiektGTMobile
{
    /// <summary>
    /// The password screen. Forms creates it first of all screens, in its static constructor;
    /// nothing in the program shows it.
    /// </summary>
    public class PasswordForm : MasterForm
    {
    }
}
