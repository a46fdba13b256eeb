/*
 * Enum of six keyboard layouts; LETTERS is 0 and is therefore the default value.
 */
namespace EVNENIX
{
    /// <summary>Typ klawiatry</summary>
    public enum KeyboardType
    {
        LETTERS
        , SMALL_LETTERS
        , BIG_LETTERS
        , POLISH_LETTERS_B
        , POLISH_LETTERS_S
        , NUMBERS
    }
}
