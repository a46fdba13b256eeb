/*
 * Declares an empty base class that has no fields or methods.
 */
namespace Obiekty
{
    public class DokumentBase
    {

    }
}
