/*
 * Serializable ordered list of strings, adding no members to Collection<string>.
 */
using System;
using System.Collections.ObjectModel;


#pragma warning disable 1591


namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class ErrorCollection : Collection<string>
    {
       
    }
}
