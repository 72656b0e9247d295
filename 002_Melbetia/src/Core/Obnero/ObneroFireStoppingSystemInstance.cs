/*
 * Ties one compartment, the installations passing through it and one or more candidate
 * fire-stopping systems together with an optional opening rectangle. The candidates are kept in a
 * list, and the chosen one is picked by index. The index starts at 0 when exactly one candidate is
 * given; otherwise the second and third constructors set it to -1, and the
 * ObneroFireStoppingSystemIndex setter resets any out-of-range value to -1. GetId hashes the
 * compartment and installation references, and the rectangle feeds Width, Height and GetDiameter.
 * The lists are copied in the constructors and in the getters, and the rectangle is copied when it
 * is read.
 */
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroFireStoppingSystemInstance
    {
        private ObneroCompartment obneroCompartment;
        private List<ObneroInstallation> obneroInstallations;

        private List<ObneroFireStoppingSystem> obneroFireStoppingSystems;
        private int obneroFireStoppingSystemIndex;

        private Rectangle3D rectangle3D;

        /// <summary>
        /// A single given system is selected at once. When it is null the index is left at its
        /// field default of 0 with no list, and ObneroFireStoppingSystem still returns null
        /// because the list is null.
        /// </summary>
        public ObneroFireStoppingSystemInstance(ObneroCompartment obneroCompartment, IEnumerable<ObneroInstallation> obneroInstallations, ObneroFireStoppingSystem obneroFireStoppingSystem, Rectangle3D rectangle3D)
        {
            this.obneroCompartment = obneroCompartment;

            if(obneroInstallations != null)
            {
                this.obneroInstallations = new List<ObneroInstallation>(obneroInstallations);
            }

            if(obneroFireStoppingSystem != null)
            {
                obneroFireStoppingSystems = new List<ObneroFireStoppingSystem>() { obneroFireStoppingSystem };
                obneroFireStoppingSystemIndex = 0;
            }

            this.rectangle3D = rectangle3D;
        }

        public ObneroFireStoppingSystemInstance(ObneroCompartment obneroCompartment, IEnumerable<ObneroInstallation> obneroInstallations, IEnumerable<ObneroFireStoppingSystem> obneroFireStoppingSystems, Rectangle3D rectangle3D)
        {
            this.obneroCompartment = obneroCompartment;

            if(obneroInstallations != null)
            {
                this.obneroInstallations = new List<ObneroInstallation>(obneroInstallations);
            }

            // With zero or several candidates nothing is selected. The caller must then pick one
            // through ObneroFireStoppingSystemIndex before ObneroFireStoppingSystem returns a
            // value.
            obneroFireStoppingSystemIndex = -1;
            if(obneroFireStoppingSystems != null)
            {
                this.obneroFireStoppingSystems = new List<ObneroFireStoppingSystem>(obneroFireStoppingSystems);
                // A single candidate is selected at once, the same as in the single-system
                // constructors.
                if(this.obneroFireStoppingSystems.Count == 1)
                {
                    obneroFireStoppingSystemIndex = 0;
                }
            }

            this.rectangle3D = rectangle3D;
        }

        /// <summary>
        /// Covers a single installation. There is no rectangle, so Width, Height and GetDiameter
        /// return NaN for an instance built this way.
        /// </summary>
        public ObneroFireStoppingSystemInstance(ObneroCompartment obneroCompartment, ObneroInstallation obneroInstallation, ObneroFireStoppingSystem obneroFireStoppingSystem)
        {
            this.obneroCompartment = obneroCompartment;

            if (obneroInstallation != null)
            {
                obneroInstallations = new List<ObneroInstallation>() { obneroInstallation };
            }

            obneroFireStoppingSystemIndex = -1;
            if(obneroFireStoppingSystem != null)
            {
                obneroFireStoppingSystems = new List<ObneroFireStoppingSystem>() { obneroFireStoppingSystem };
                obneroFireStoppingSystemIndex = 0;
            }

            rectangle3D = null;
        }

        public int ObneroFireStoppingSystemIndex
        {
            get
            {
                return obneroFireStoppingSystemIndex;
            }
            // Invalid values never throw. With no candidates, or with a value outside 0..Count-1,
            // the index becomes -1. Example with 3 candidates: 2 is kept, while 3 and -1 both give
            // -1.
            set
            {
                if(obneroFireStoppingSystems == null || obneroFireStoppingSystems.Count == 0)
                {
                    obneroFireStoppingSystemIndex = -1;
                }
                else if(obneroFireStoppingSystems.Count <= value || value < 0)
                {
                    obneroFireStoppingSystemIndex = -1;
                }
                else
                {
                    obneroFireStoppingSystemIndex = value;
                }
            }
        }

        public ObneroCompartment ObneroCompartment
        {
            get
            {
                return obneroCompartment;
            }
        }

        public List<ObneroInstallation> ObneroInstallations
        {
            get
            {
                return obneroInstallations == null ? null : new List<ObneroInstallation>(obneroInstallations);
            }
        }

        public List<ObneroFireStoppingSystem> ObneroFireStoppingSystems
        {
            get
            {
                return obneroFireStoppingSystems == null ? null : new List<ObneroFireStoppingSystem>(obneroFireStoppingSystems);
            }
        }

        public ObneroFireStoppingSystem ObneroFireStoppingSystem
        {
            get
            {
                // Only -1 is checked here. Any other stored index is in range, because the setter
                // rejects bad values and the constructors set 0 only alongside a one-item list or
                // no list at all.
                if(obneroFireStoppingSystemIndex == -1 || obneroFireStoppingSystems == null || obneroFireStoppingSystems.Count == 0)
                {
                    return null;
                }

                return obneroFireStoppingSystems[obneroFireStoppingSystemIndex];
            }
        }

        /// <summary>
        /// Returns the first installation whose Reference matches exactly, compared
        /// case-sensitively. Returns null when there are no installations or the reference is
        /// blank.
        /// </summary>
        public ObneroInstallation GetObneroInstallation(string reference)
        {
            if (obneroInstallations == null || obneroInstallations.Count == 0 || string.IsNullOrWhiteSpace(reference))
            {
                return null;
            }

            return obneroInstallations.Find(x => x.Reference == reference);
        }

        public Rectangle3D Rectangle3D
        {
            get
            {
                // Returns a new Rectangle3D built from the stored one rather than the stored
                // instance itself.
                return rectangle3D == null ? null : new Rectangle3D(rectangle3D);
            }
        }

        /// <summary>
        /// Builds a key from the compartment reference followed by the installation references
        /// sorted with string.CompareTo, so the order in which installations were given does not
        /// matter. Null installations and empty references are skipped. Example: compartment "C1"
        /// with installations "P2" and "P1" gives "C1P1P2", and that string's hash is returned.
        /// .NET does not promise the same string hash across processes, so compare these numbers
        /// only within one run.
        /// </summary>
        public int GetId()
        {
            string id = string.Empty;

            string value = null;
            if(obneroCompartment != null)
            {
                value = obneroCompartment.Reference;
            }
            if (value != null)
            {
                id += value;
            }

            if (obneroInstallations != null)
            {
                // Works on a copy, so the filtering and sorting do not alter the stored list.
                List<ObneroInstallation> obneroInstallations = new List<ObneroInstallation>(this.obneroInstallations);
                obneroInstallations.RemoveAll(x => x == null || string.IsNullOrEmpty(x.Reference));
                obneroInstallations.Sort((x, y) => x.Reference.CompareTo(y.Reference));

                foreach(ObneroInstallation obneroInstallation in obneroInstallations)
                {
                    value = obneroInstallation.Reference;
                    if (value != null)
                    {
                        id += value;
                    }
                }
            }

            return id.GetHashCode();

        }

        /// <summary>
        /// NaN when there is no rectangle; otherwise the rectangle's width passed through
        /// SAM.Core.Query.Round with a tolerance of 0.001. Height works the same way.
        /// </summary>
        public double Width
        {
            get
            {
                if(rectangle3D == null)
                {
                    return double.NaN;
                }

                return SAM.Core.Query.Round(rectangle3D.Width, 0.001);
            }
        }

        public double Height
        {
            get
            {
                if (rectangle3D == null)
                {
                    return double.NaN;
                }

                return SAM.Core.Query.Round(rectangle3D.Height, 0.001);
            }
        }

        /// <summary>
        /// Returns the larger side of the opening rectangle, so 0.2 wide by 0.35 high gives 0.35.
        /// Returns NaN when there is no rectangle.
        /// </summary>
        public double GetDiameter()
        {
            List<double> diameters = new List<double>();
            if (!double.IsNaN(Width))
            {
                diameters.Add(Width);
            }

            if (!double.IsNaN(Height))
            {
                diameters.Add(Height);
            }

            if (diameters.Count == 0)
            {
                return double.NaN;
            }

            return diameters.Max();
        }

        /// <summary>
        /// True only for exactly one non-null installation that is itself circular. Several
        /// installations give false even if all of them are round.
        /// </summary>
        public bool IsCircural()
        {
            if(obneroInstallations == null)
            {
                return false;
            }

            if(obneroInstallations.Count == 1 && obneroInstallations[0] != null)
            {
                return obneroInstallations[0].IsCircural();
            }

            return false;
        }
    }
}
