/*
 * Declares an empty internal class with no members.
 */
namespace SubiektGTMobile
{
    class PasswordTxtBox
    {
    }
}
