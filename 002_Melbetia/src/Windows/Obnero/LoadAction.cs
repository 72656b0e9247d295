/*
 * Holds the choices for loading a family for a smoke extraction and ventilation product. Category,
 * product and duct type are always set; a type, an orientation and a list of family names are
 * optional. The properties have private setters, so only the two constructors assign them.
 */
using Melbetia.Core.Obnero;
using System.Collections.Generic;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// Formularz załadowania rodziny dedykowany dla rodzin Obnero.
    /// </summary>
    public class LoadAction : UserAction
    {
        /// <summary>
        /// Kategoria systemów odymiania oraz wentylacji z zestawieniu Obnero.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationCategory ObneroSmokeExtractionAndVentilationCategory
        {
            get;
            private set;
        }

        /// <summary>
        /// System odymiania oraz wentylacji z zestawieniu Obnero.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct
        {
            get;
            private set;
        }

        /// <summary>
        /// Typ kanału z zestawieniu Obnero.
        /// </summary>
        public ObneroDuctType ObneroDuctType
        {
            get;
            private set;
        }

        /// <summary>
        /// Typ systemu odymiania oraz wentylacji z zestawieniu Obnero.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationType ObneroSmokeExtractionAndVentilationType
        {
            get;
            private set;
        }

        /// <summary>
        /// Orientacja klapy z zestawieniu Obnero.
        /// </summary>
        public ObneroOrientation ObneroOrientation
        {
            get;
            private set;
        }

        /// <summary>
        /// This is null after the first constructor and whenever null is passed to the second. The
        /// getter returns the stored list itself, so changes a caller makes to it are visible to
        /// later readers.
        /// </summary>
        public List<string> FamilyNames
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Short form for callers without a type or orientation: both are set to Undefined
        /// explicitly, and FamilyNames is left null.
        /// </summary>
        public LoadAction(ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType)
        {
            ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;
            ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
            ObneroDuctType = obneroDuctType;
            ObneroSmokeExtractionAndVentilationType = ObneroSmokeExtractionAndVentilationType.Undefined;
            ObneroOrientation = ObneroOrientation.Undefined;
        }

        /// <summary>
        /// Full form; every value is taken as given, with no check that the type or orientation is
        /// defined.
        /// </summary>
        public LoadAction(ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType, ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType, ObneroOrientation obneroOrientation, IEnumerable<string> familyNames)
        {
            ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;
            ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
            ObneroDuctType = obneroDuctType;
            ObneroSmokeExtractionAndVentilationType = obneroSmokeExtractionAndVentilationType;
            ObneroOrientation = obneroOrientation;
            // Copies the names so that later changes to the caller's sequence do not reach this
            // action.
            FamilyNames = familyNames == null ? null : new List<string>(familyNames);
        }
    }
}
