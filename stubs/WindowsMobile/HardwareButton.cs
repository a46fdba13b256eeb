// Stands in for Microsoft.WindowsCE.Forms.HardwareButton (a component that binds a device's
// hardware key to a control); the program only creates it, and this machine has no such keys.
namespace Microsoft.WindowsCE.Forms
{
    public class HardwareButton : System.ComponentModel.Component
    {
    }
}
