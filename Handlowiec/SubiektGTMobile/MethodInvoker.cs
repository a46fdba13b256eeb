/*
 * Declares two parameterless delegates, one returning nothing and one returning an object.
 */
namespace SubiektGTMobile
{
    public delegate void MethodInvoker();
    public delegate object MethodInvokerReturn();
}
