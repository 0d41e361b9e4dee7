/*
 * Holds MLLCommand objects in a typed list built on CollectionBase and serialized under the XML
 * root "commands". Every member forwards to the inner List, casting on read in the indexer.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace Lanterex.Drivers.Catalog
{
// Collection of MLL commands
    [Serializable]
	[XmlRoot("commands")]
    public class MLLCommandCollection: System.Collections.CollectionBase
    {
            public MLLCommandCollection()
            {
            }

            /// <summary>
            /// Appends by inserting at the current count, so order of Add calls is preserved.
            /// </summary>
            public void Add(MLLCommand command)
            {
                this.AddAt(this.List.Count, command);
            }

            private void AddAt(int index, MLLCommand command)
            {
                this.List.Insert(index, command);
            }

            public bool Contains(MLLCommand command)
            {
                return this.List.Contains(command);
            }

            /// <summary>
            /// Looks the command up with IndexOf first. If it is not in the list, the index is -1
            /// and RemoveAt throws ArgumentOutOfRangeException.
            /// </summary>
            public void Remove( MLLCommand command)
            {
                this.RemoveAt(this.IndexOf(command));
            }

            public int IndexOf(MLLCommand command)
            {
                return this.List.IndexOf(command);
            }

            public void RemoveAt(int index)
            {
                this.List.RemoveAt(index);
            }

            public void Clear()
            {
                this.List.Clear();
            }

            /// <summary>
            /// The getter casts each stored element back to MLLCommand.
            /// </summary>
            public MLLCommand this[int index]
            {
                get
                {
                    return ((MLLCommand)this.List[index]);
                }

                set
                {
                    this.List[index] = value;
                }
            }
    } // end MLLCommandCollection
} // end namespace Lanterex.Drivers.Catalog
