/*
 * Serializable ordered collection of Model objects with no added members.
 */
using System;
using System.Collections.ObjectModel;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class ModelCollection : Collection<Model>
    {
        
    }
}
