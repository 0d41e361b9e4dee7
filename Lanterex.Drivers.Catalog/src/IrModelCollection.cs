/*
 * Serializable Collection<Model> subclass that declares no members of its own.
 */
using System;
using System.Collections.ObjectModel;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class IrModelCollection : Collection<Model>
    {
        
    }
}
