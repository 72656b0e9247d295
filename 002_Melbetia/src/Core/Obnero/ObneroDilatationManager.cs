/*
 * Keeps a list of dilatation systems with at most one entry per family name; adding a system with
 * a name already present replaces the earlier entry at its current position.
 */
using System.Collections.Generic;

namespace Melbetia.Core.Obnero
{
    public class ObneroDilatationManager
    {
        private List<ObneroDilatationSystem> obneroDilatationSystems;

        public ObneroDilatationManager()
        {
            
        }

        public bool Add(ObneroDilatationSystem obneroDilatationSystem)
        {
            // Systems without a family name are rejected because the name is the only key; the
            // match below is exact and case-sensitive.
            if(obneroDilatationSystem == null || string.IsNullOrWhiteSpace(obneroDilatationSystem.FamilyName))
            {
                return false;
            }

            if(obneroDilatationSystems == null)
            {
                obneroDilatationSystems = new List<ObneroDilatationSystem>();
            }

            int index = obneroDilatationSystems.FindIndex(x => x.FamilyName == obneroDilatationSystem.FamilyName);
            if(index == -1)
            {
                obneroDilatationSystems.Add(obneroDilatationSystem);
            }
            else
            {
                obneroDilatationSystems[index] = obneroDilatationSystem;
            }

            return true;
        }

        public List<ObneroDilatationSystem> ObneroDilatationSystems
        {
            get
            {
                // Null until the first successful Add; otherwise a copy, so changes to the
                // returned list do not reach the manager.
                return obneroDilatationSystems == null ? null : new List<ObneroDilatationSystem>(obneroDilatationSystems);
            }
        }
        
        
    }
}
