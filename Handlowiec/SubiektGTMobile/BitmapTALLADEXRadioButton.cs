namespace SubiektGTMobile
{
    /// <summary>
    /// The same arrow selector as BitmapIGORadioButton; its screens use it by this name.
    /// </summary>
    public class BitmapTALLADEXRadioButton : BitmapIGORadioButton
    {
    }
}
