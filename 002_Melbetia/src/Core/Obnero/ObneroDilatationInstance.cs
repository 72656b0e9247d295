/*
 * Pairs two compartments that meet at a joint of a given thickness and classifies that joint. Each
 * compartment's system compartmentation type is mapped through Query.ObneroCompartmentationType,
 * and the two mapped types together pick the dilatation type.
 */
namespace Melbetia.Core.Obnero
{
    public class ObneroDilatationInstance
    {
        public ObneroCompartment ObneroCompartment_1 { get; }
        public ObneroCompartment ObneroCompartment_2 { get; }

        public double Thickness { get; }

        public ObneroDilatationInstance(ObneroCompartment obneroCompartment_1, ObneroCompartment obneroCompartment_2, double thickness)
        {
            ObneroCompartment_1 = obneroCompartment_1;
            ObneroCompartment_2 = obneroCompartment_2;
            Thickness = thickness;
        }

        public ObneroDilatationType ObneroDilatationType
        {
            get
            {
                // A missing compartment, or a type that maps to Undefined, yields Undefined before
                // any pairing is tried.
                if(ObneroCompartment_1 == null || ObneroCompartment_2 == null)
                {
                    return ObneroDilatationType.Undefined;
                }

                ObneroCompartmentationType obneroCompartmentationType_1 = Query.ObneroCompartmentationType(ObneroCompartment_1.ObneroSystemCompartmentationType);
                if (obneroCompartmentationType_1 == ObneroCompartmentationType.Undefined)
                {
                    return ObneroDilatationType.Undefined;
                }

                ObneroCompartmentationType obneroCompartmentationType_2 = Query.ObneroCompartmentationType(ObneroCompartment_2.ObneroSystemCompartmentationType);
                if (obneroCompartmentationType_2 == ObneroCompartmentationType.Undefined)
                {
                    return ObneroDilatationType.Undefined;
                }

                if(obneroCompartmentationType_1 == ObneroCompartmentationType.Wall && obneroCompartmentationType_2 == ObneroCompartmentationType.Wall)
                {
                    return ObneroDilatationType.WallToWall;
                }

                if (obneroCompartmentationType_1 == ObneroCompartmentationType.Floor && obneroCompartmentationType_2 == ObneroCompartmentationType.Floor)
                {
                    return ObneroDilatationType.FloorToFloor;
                }

                // A wall with a floor gives WallToFloor in either order; e.g. compartment 1 a
                // floor and compartment 2 a wall also returns WallToFloor.
                if (obneroCompartmentationType_1 == ObneroCompartmentationType.Wall && obneroCompartmentationType_2 == ObneroCompartmentationType.Floor)
                {
                    return ObneroDilatationType.WallToFloor;
                }

                if (obneroCompartmentationType_1 == ObneroCompartmentationType.Floor && obneroCompartmentationType_2 == ObneroCompartmentationType.Wall)
                {
                    return ObneroDilatationType.WallToFloor;
                }

                // Any other pairing of defined types, such as a type other than Wall or Floor on
                // either side, is Undefined.
                return ObneroDilatationType.Undefined;
            }
        }
    }
}
