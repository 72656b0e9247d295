/*
 * Groups quantity items so that each combination of type, category, name and unit appears once.
 * Add validates the keys, builds the Id, finds or creates the matching item and lets that item
 * take the references and quantity, so repeated adds for the same key merge into one total. The
 * list is created on first use, and every reader treats a missing list as empty. The Filter
 * methods move matching items out of this collection into a new one rather than copying them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroQuantityItemCollection : IEnumerable<ObneroQuantityItem>
    {
        /// <summary>
        /// Null until the first Add that passes validation. Items in it are unique by Id.
        /// </summary>
        private List<ObneroQuantityItem> obneroQuantityItems;

        public ObneroQuantityItemCollection()
        {
        }

        public bool Add(string reference, string type, string category, string name, double quantity, ObneroQuantityUnit obneroQuantityUnit)
        {
            if(reference == null)
            {
                return false;
            }

            return Add(new string[] { reference }, type, category, name, quantity, obneroQuantityUnit);
        }

        public bool Add(IEnumerable<string> references, string type, string category, string name, double quantity, ObneroQuantityUnit obneroQuantityUnit)
        {
            if(!ObneroQuantityItem.IsValid(type, category, name, obneroQuantityUnit))
            {
                return false;
            }

            if (references == null || double.IsNaN(quantity) || quantity <= 0)
            {
                return false;
            }

            string id = ObneroQuantityItem.GetId(type, category, name, obneroQuantityUnit);
            if(id == null)
            {
                return false;
            }


            if (obneroQuantityItems == null)
            {
                obneroQuantityItems = new List<ObneroQuantityItem>();
            }

            // Matches on the composed Id string, so two adds with the same type, category, name
            // and unit land on the same item.
            ObneroQuantityItem obneroQuantityItem = obneroQuantityItems.Find(x => x.Id == id);
            // The new item is put into the list before its Add runs, so it stays even when that
            // Add returns false. For example, when every reference is null, an item with Quantity
            // 0 is left in the list.
            if(obneroQuantityItem ==  null)
            {
                obneroQuantityItem = new ObneroQuantityItem(type, category, name, obneroQuantityUnit);
                obneroQuantityItems.Add(obneroQuantityItem);
            }

            return obneroQuantityItem.Add(references, quantity);
        }

        public bool Add(ObneroQuantityItem obneroQuantityItem)
        {
            if(obneroQuantityItem == null)
            {
                return false;
            }

            // Copies the item's data into an item owned by this collection instead of storing the
            // given instance. An item that was never added to has null References and a Quantity
            // of 0, so this returns false for it.
            return Add(obneroQuantityItem.References, obneroQuantityItem.Type, obneroQuantityItem.Category, obneroQuantityItem.Name, obneroQuantityItem.Quantity, obneroQuantityItem.ObneroQuantityUnit);
        }

        public IEnumerator<ObneroQuantityItem> GetEnumerator()
        {
            if (obneroQuantityItems == null)
            {
                // Returns an empty enumerator when nothing was added, so foreach works without a
                // null check.
                return new List<ObneroQuantityItem>().GetEnumerator();
            }

            return obneroQuantityItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get
            {
                if (obneroQuantityItems == null)
                {
                    return 0;
                }
                return obneroQuantityItems.Count;
            }
        }

        /// <summary>
        /// Removes matching items from this collection and returns them in a new one, or returns
        /// null when func is null. The loop runs backwards so RemoveAt does not shift items not yet
        /// visited, which puts the result in reverse order. Example: from [A, B, C] with every item
        /// matching, the result holds [C, B, A] and this collection is left empty.
        /// </summary>
        public ObneroQuantityItemCollection Filter(Func<ObneroQuantityItem, bool> func)
        {
            if (func == null)
            {
                return null;
            }

            ObneroQuantityItemCollection result = new ObneroQuantityItemCollection();
            if (obneroQuantityItems == null)
            {
                return result;
            }

            result.obneroQuantityItems = new List<ObneroQuantityItem>();
            for (int i = obneroQuantityItems.Count - 1; i >= 0; i--)
            {
                if (func.Invoke(obneroQuantityItems[i]))
                {
                    result.obneroQuantityItems.Add(obneroQuantityItems[i]);
                    obneroQuantityItems.RemoveAt(i);
                }
            }

            return result;
        }

        /// <summary>
        /// Like the other FilterBy methods, this removes the matched items from this collection.
        /// </summary>
        public ObneroQuantityItemCollection FilterByCategory(string category)
        {
            return Filter(x => x?.Category == category);
        }

        public ObneroQuantityItemCollection FilterByType(string type)
        {
            return Filter(x => x?.Type == type);
        }

        public ObneroQuantityItemCollection FilterByObneroSystemType(ObneroSystemType obneroSystemType)
        {
            return Filter(x => x != null && x.ObneroSystemType == obneroSystemType);
        }

        public ObneroQuantityItemCollection FilterByObneroQuantityUnit(ObneroQuantityUnit obneroQuantityUnit)
        {
            return Filter(x => x != null && x.ObneroQuantityUnit == obneroQuantityUnit);
        }

        /// <summary>
        /// Returns the distinct categories of the current items, or an empty set when there are
        /// none. Types and ObneroQuantityUnits below build their sets the same way.
        /// </summary>
        public HashSet<string> Categories
        {
            get
            {
                HashSet<string> result = new HashSet<string>();
                if (obneroQuantityItems == null)
                {
                    return result;
                }

                foreach (ObneroQuantityItem obneroQuantityItem in obneroQuantityItems)
                {
                    result.Add(obneroQuantityItem.Category);
                }

                return result;
            }
        }

        public HashSet<string> Types
        {
            get
            {
                HashSet<string> result = new HashSet<string>();
                if (obneroQuantityItems == null)
                {
                    return result;
                }

                foreach (ObneroQuantityItem obneroQuantityItem in obneroQuantityItems)
                {
                    result.Add(obneroQuantityItem.Type);
                }

                return result;
            }
        }

        public HashSet<ObneroQuantityUnit> ObneroQuantityUnits
        {
            get
            {
                HashSet<ObneroQuantityUnit> result = new HashSet<ObneroQuantityUnit>();
                if (obneroQuantityItems == null)
                {
                    return result;
                }

                foreach (ObneroQuantityItem obneroQuantityItem in obneroQuantityItems)
                {
                    result.Add(obneroQuantityItem.ObneroQuantityUnit);
                }

                return result;
            }
        }

        public void Sort()
        {
            // Sorts in place by Name using string.CompareTo, which is culture-sensitive. Names are
            // never blank, because Add validates them before an item is created.
            obneroQuantityItems?.Sort((x, y) => x.Name.CompareTo(y.Name));
        }

        /// <summary>
        /// Each item goes through the same Add as a single item, so matching keys merge. Null items
        /// are skipped, and failed adds are ignored without any signal to the caller.
        /// </summary>
        public void AddRange(IEnumerable<ObneroQuantityItem> obneroQuantityItems)
        {
            if(obneroQuantityItems == null)
            {
                return;
            }

            foreach(ObneroQuantityItem obneroQuantityItem in obneroQuantityItems)
            {
                if(obneroQuantityItem == null)
                {
                    continue;
                }

                Add(obneroQuantityItem.References, obneroQuantityItem.Type, obneroQuantityItem.Category, obneroQuantityItem.Name, obneroQuantityItem.Quantity, obneroQuantityItem.ObneroQuantityUnit);
            }
        }
    }
}
