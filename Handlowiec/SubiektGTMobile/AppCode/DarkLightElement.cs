namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// BitmapProvider slots of the message box buttons: the dark one is drawn while the button is
    /// pressed, the light one otherwise. Red is the single 120-wide button (the message box
    /// button slots 75 and 76), Blue the pair of 60-wide buttons (the 60x40 slots 58 and 59).
    /// </summary>
    public enum DarkLightElement : uint
    {
        Red = 76,
        LightRed = 75,
        Blue = 59,
        LightBlue = 58
    }
}
