/*
 * Pairs a compartmentation type and a name with a fire performance, and formats that performance
 * as text.
 */
namespace Melbetia.Core.Obnero
{
    public class ObneroCompartmentationEquipment
    {
        public ObneroCompartmentationType ObneroCompartmentationType { get; }

        public string Name { get; }

        public ObneroFirePerformance ObneroFirePerformance { get;  }

        public ObneroCompartmentationEquipment(ObneroCompartmentationType obneroCompartmentationType, string name, ObneroFirePerformance obneroFirePerformance)
        {
            ObneroCompartmentationType = obneroCompartmentationType;
            Name = name;
            ObneroFirePerformance = obneroFirePerformance;
        }

        /// <summary>
        /// Undefined performance yields null; otherwise the result is EI followed by the text
        /// Query.FirePreformance produces for the value.
        /// </summary>
        public string GetFirePerformanceText()
        {
            if(ObneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                return null;
            }

            return string.Format("EI{0}", Query.FirePreformance(ObneroFirePerformance));
        }
    }
}
