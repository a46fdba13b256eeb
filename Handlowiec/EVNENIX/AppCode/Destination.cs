/*
 * Fixed network destination identifiers for the platform connection manager; ConnProvider passes
 * Internet to EstablishConnection when going online.
 */
using System;

namespace EVNENIX.AppCode
{
    public static class Destination
    {
       public static readonly Guid Internet = new Guid("{436EF144-B4FB-4863-A041-8F905A62C572}");
       public static readonly Guid Corporate = new Guid("{A1182988-0D73-439e-87AD-2A5B369F808B}");
       public static readonly Guid Wap = new Guid("{7022E968-5A97-4051-BC1C-C578E2FBA5D9}");
       public static readonly Guid SecureWap = new Guid("{F28D1F74-72BE-4394-A4A7-4E296219390C}");
    }
}
