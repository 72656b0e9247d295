/*
 * Groups casing systems by profile family in a lazily created dictionary, replacing an existing
 * system with the same UniqueName within its family. Lookups return the stored list itself, so
 * changes a caller makes to it are seen by later lookups.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroCasingManager
    {
        private Dictionary<ObneroProfileFamily, List<ObneroCasingSystem>> obneroCasingSystemDictionary;

        public ObneroCasingManager() { }

        public bool Add(ObneroCasingSystem obneroCasingSystem)
        {
            if(obneroCasingSystem == null)
            {
                return false;
            }

            if(obneroCasingSystemDictionary == null)
            {
                obneroCasingSystemDictionary = new Dictionary<ObneroProfileFamily, List<ObneroCasingSystem>>();
            }

            // Creates the family's list when the key is missing or mapped to null.
            if(!obneroCasingSystemDictionary.TryGetValue(obneroCasingSystem.ObneroProfileFamily, out List<ObneroCasingSystem> obneroCasingSystems) || obneroCasingSystems == null)
            {
                obneroCasingSystems = new List<ObneroCasingSystem>();
                obneroCasingSystemDictionary[obneroCasingSystem.ObneroProfileFamily] = obneroCasingSystems;
            }

            // UniqueName uses ordinal, case-sensitive string equality; a match is overwritten in
            // place, keeping its position in the list.
            int index = obneroCasingSystems.FindIndex(x => x.UniqueName == obneroCasingSystem.UniqueName);
            if(index == -1)
            {
                obneroCasingSystems.Add(obneroCasingSystem);
            }
            else
            {
                obneroCasingSystems[index] = obneroCasingSystem;
            }

            return true;
        }

        public List<ObneroCasingSystem> GetObneroCasingSystems(ObneroProfileFamily obneroProfileFamily)
        {
            // Null both before any Add and for a family that was never added.
            return obneroCasingSystemDictionary == null ? null : obneroCasingSystemDictionary.ContainsKey(obneroProfileFamily) ? obneroCasingSystemDictionary[obneroProfileFamily] : null;
        }
    }
}
