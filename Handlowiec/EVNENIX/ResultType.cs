/*
 * Three-member enum numbered from 0; mString is therefore the default value.
 */
namespace EVNENIX
{
    public enum ResultType
    {
        mString,
        mDecimal,
        mInt
    }
}
