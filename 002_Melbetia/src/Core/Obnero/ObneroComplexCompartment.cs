/*
 * Combines several compartments into one layered compartment that reports their summed thickness
 * and a single system compartmentation type. Name joins the members' names, while Category,
 * FireResistance and Reference come from the first member, so member order matters. The member
 * list is copied on construction and again on every read of ObneroCompartments, so adding or
 * removing members from outside has no effect on the composite.
 */
using System.Collections.Generic;
using System.Linq;
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class ObneroComplexCompartment : ObneroCompartment
    {
        private List<ObneroCompartment> obneroCompartments;
        /// <summary>
        /// The default when no member is a rigid wall; the one-argument constructor may raise it to
        /// RigidWall.
        /// </summary>
        private ObneroSystemCompartmentationType obneroSystemCompartmentationType = ObneroSystemCompartmentationType.SandwichPanelWall;
        
        public ObneroComplexCompartment(IEnumerable<ObneroCompartment> obneroCompartments)
        {
            this.obneroCompartments = obneroCompartments == null ? null : new List<ObneroCompartment>(obneroCompartments);

            if (obneroCompartments != null)
            {
                // A single RigidWall member makes the whole composite RigidWall; null members are
                // skipped, because the null-conditional comparison yields false for them.
                foreach (ObneroCompartment obneroCompartment in obneroCompartments)
                {
                    if (obneroCompartment?.ObneroSystemCompartmentationType == ObneroSystemCompartmentationType.RigidWall)
                    {
                        obneroSystemCompartmentationType = ObneroSystemCompartmentationType.RigidWall;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the type as given, without looking at the members.
        /// </summary>
        public ObneroComplexCompartment(IEnumerable<ObneroCompartment> obneroCompartments, ObneroSystemCompartmentationType obneroSystemCompartmentationType)
        {
            this.obneroCompartments = obneroCompartments == null ? null : new List<ObneroCompartment>(obneroCompartments);
            this.obneroSystemCompartmentationType = obneroSystemCompartmentationType;
        }

        public List<string> References
        {
            get
            {
                if(obneroCompartments == null)
                {
                    return null;
                }

                return obneroCompartments.ConvertAll(x => x.Reference);
            }
        }

        public override string Name
        {
            get
            {
                if (obneroCompartments == null)
                {
                    return null;
                }

                // Blank names are dropped before joining, so "A", "" and "B" give "A; B"; an empty
                // member list gives an empty string, not null.
                return string.Join("; ", obneroCompartments.FindAll(x => !string.IsNullOrWhiteSpace(x.Name)).ConvertAll(x => x.Name));
            }
        }

        public override string Category
        {
            get
            {
                if (obneroCompartments == null || obneroCompartments.Count == 0)
                {
                    return null;
                }

                return obneroCompartments[0].Category;
            }
        }

        public override ObneroSystemCompartmentationType ObneroSystemCompartmentationType
        {
            get
            {
                return obneroSystemCompartmentationType;
            }
        }

        public override double Thickness
        {
            get
            {
                if (obneroCompartments == null)
                {
                    return double.NaN;
                }

                // Any member with an unknown thickness makes the total unknown; an empty list sums
                // to 0, and members of 100 and 50 give 150.
                if(obneroCompartments.Find(x => double.IsNaN(x.Thickness)) != null)
                {
                    return double.NaN;
                }

                return obneroCompartments.ConvertAll(x => x.Thickness).Sum();
            }
        }

        public override int FireResistance
        {
            get
            {
                if (obneroCompartments == null || obneroCompartments.Count == 0)
                {
                    // -1 stands for no members; otherwise the first member's rating is taken
                    // without comparing it to the others.
                    return -1;
                }

                return obneroCompartments[0].FireResistance;
            }
        }
        public override string Reference
        {
            get
            {
                if (obneroCompartments == null || obneroCompartments.Count == 0)
                {
                    return null;
                }

                return obneroCompartments[0].Reference;
            }
        }
        
        public List<ObneroCompartment> ObneroCompartments
        {
            get
            {
                return obneroCompartments == null ? null : new List<ObneroCompartment>(obneroCompartments);
            }
        }
    }
}
