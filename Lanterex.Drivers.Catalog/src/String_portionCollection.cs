/*
 * Keeps an ordered list of String_portion items in CollectionBase's untyped inner List and adds
 * typed wrappers around it; Add appends through AddAt at the current count, and Remove finds an
 * item's index before removing it by position.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class String_portionCollection : CollectionBase
    {
        public String_portionCollection() { }
        public void Add(String_portion command)
        {
            AddAt(this.List.Count, command);
        }

        private void AddAt(int index, String_portion command)
        {
            this.List.Insert(index, command);
        }

        public bool Contains(String_portion command)
        {
            return this.List.Contains(command);
        }

        public void Remove(String_portion command)
        {
            // An item that is not in the list gives an index of -1 from IndexOf, and RemoveAt(-1)
            // then throws ArgumentOutOfRangeException.
            RemoveAt(this.IndexOf(command));
        }

        public int IndexOf(String_portion command)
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
        /// Index method to get or set a specific command in this collection
        /// </summary>
        public String_portion this[int index]
        {
            // The inner List stores plain objects, so each read is cast back to String_portion.
            get { return (String_portion)this.List[index]; }
            set { this.List[index] = value; }
        }
    }
}
