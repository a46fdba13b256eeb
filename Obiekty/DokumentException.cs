/*
 * Exception type that optionally carries a message and adds nothing else.
 */
using System;

namespace Obiekty
{
    public class DokumentException : Exception
    {
        public DokumentException() { }
        public DokumentException( String message ) : base( message ) { }
    }
}
