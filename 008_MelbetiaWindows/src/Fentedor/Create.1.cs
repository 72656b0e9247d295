/*
 * Builds the filter controls for the Fentedor system picker. DimensionControl looks up the casing
 * dimensions for the support type. It returns a one-value control for a circle and a two-value
 * control for every other type, presetting only the values that are not null. FilterControls
 * gathers the parameter names that carry a real value on at least one system of the type. It makes
 * a combo box filter for each name in one fixed list and a number filter for each name in a second
 * list, then passes all of them with the systems to Modify.AddItems.
 */
using Melbetia.Core.Fentedor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Windows.Fentedor
{
    public static partial class Create
    {
        /// <summary>
        /// Builds the dimension control the user types into: a diameter for a circle, height and
        /// width otherwise. Values that are given are preset in the control.
        /// </summary>
        public static IDimensionControl DimensionControl(this FentedorSystemManager fentedorSystemManager, FentedorSteelSupportType fentedorSteelSupportType, FentedorDimensionsType fentedorDimensionsType, Translator.Translator translator, double? dimension_1, double? dimension_2, double? sectionArea)
        {
            // With a null manager the ?. yields null, and the control is built with null
            // dimensions.
            FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions = fentedorSystemManager?.GetFentedorSteelConstructionCasingDimensions(fentedorSteelSupportType);

            // Only Circle takes the single-value control; Undefined and every other type fall
            // through to the two-value one.
            if (fentedorSteelSupportType == FentedorSteelSupportType.Circle)
            {
                SingleDimensionControl singleDimensionControl = new SingleDimensionControl(fentedorSteelConstructionCasingDimensions);
                singleDimensionControl.Image = Query.Image(fentedorSteelSupportType);
                Melbetia.Translator.Query.TranslateControl(translator, singleDimensionControl);

                // A null value leaves the control's own starting value in place; the same holds
                // for each preset below.
                if (dimension_1 != null)
                {
                    singleDimensionControl.DimensionValue = dimension_1.Value;
                }

                if (sectionArea != null)
                {
                    singleDimensionControl.SectionArea = sectionArea.Value;
                }

                return singleDimensionControl;
            }

            DoubleDimensionControl result = new DoubleDimensionControl(fentedorSteelConstructionCasingDimensions);
            result.Image = Query.Image(fentedorSteelSupportType);
            Melbetia.Translator.Query.TranslateControl(translator, result);

            if (dimension_1 != null)
            {
                result.DimensionValue_1 = dimension_1.Value;
            }

            if (dimension_2 != null)
            {
                result.DimensionValue_2 = dimension_2.Value;
            }

            if (sectionArea != null)
            {
                result.SectionArea = sectionArea.Value;
            }

            return result;
        }

        /// <summary>
        /// Builds the filter panel for any other system type: one control for each name that
        /// FentedorFilter maps and that at least one system of the type has a value for.
        /// </summary>
        public static List<IFilterControl> FilterControls(this FentedorSystemType fentedorSystemType, FentedorSystemManager fentedorSystemManager, Translator.Translator translator = null)
        {
            // A null manager or a null list gives null, not an empty list; the form checks for
            // that before adding controls.
            List<FentedorSystem> fentedorSystems = fentedorSystemManager?.GetFentedorSystems(fentedorSystemType, null);
            if (fentedorSystems == null)
            {
                return null;
            }

            // A "-" stands for a missing or zero number (see Query.Tuples).
            HashSet<string> names = new HashSet<string>(fentedorSystems.SelectMany(x => x.Tuples()).Where(x => x.Item2 != null && !string.IsNullOrWhiteSpace(x.Item2.ToString()) && !"-".Equals(x.Item2)).Select(x => x.Item1));

            // A name gets a control only when it is listed here or below and is also in names. A
            // name whose value is blank or "-" on every system gets none.
            string[] names_Combo = new string[]
            {
                FentedorSpecification.HeaderName.Type,
                FentedorSpecification.HeaderName.FirePerformance,
                FentedorSpecification.ParameterName.FireProtectionSide,
                FentedorSpecification.ParameterName.InsulationMaterial,
                FentedorSpecification.ParameterName.MountingMethod,
                FentedorSpecification.ParameterName.SoundInsulationGain,
                FentedorSpecification.ParameterName.AntiburglaryResistanceClass,
                FentedorSpecification.ParameterName.ProtectionMountingMethod,
                FentedorSpecification.ParameterName.FireSidesNumber,
                FentedorSpecification.ParameterName.PlateConfiguration,
                FentedorSpecification.ParameterName.CriticalTemperature,
                FentedorSpecification.ParameterName.WoodCasingType,
            };

            // Names here become NumberFilterControl entries and follow all combo box entries in
            // the result.
            string[] names_Number = new string[]
            {
                FentedorSpecification.HeaderName.Weight,
                FentedorSpecification.HeaderName.Thickness,
                FentedorSpecification.HeaderName.MaxHeight,
                FentedorSpecification.HeaderName.SoundInsulation,
                FentedorSpecification.ParameterName.MinSuspension,
                FentedorSpecification.ParameterName.SoundAbsorption,
                FentedorSpecification.ParameterName.MaxFireCurtainHeight,
                FentedorSpecification.ParameterName.MaxConstructionSpan,
            };

            List<IFilterControl> result = new List<IFilterControl>();
            // Order follows the array, not the order in which the names were found on the systems.
            foreach (string name in names_Combo.Where(x => names.Contains(x)))
            {
                // Name keeps the untranslated key; only Description is translated.
                result.Add(new ComboBoxFilterControl()
                {
                    Name = name,
                    Description = Melbetia.Translator.Query.TranslateText(translator, name, name),
                    Image = Query.Image(name)
                });
            }

            foreach (string name in names_Number.Where(x => names.Contains(x)))
            {
                result.Add(new NumberFilterControl()
                {
                    Name = name,
                    Description = Melbetia.Translator.Query.TranslateText(translator, name, name),
                    Image = Query.Image(name)
                });
            }

            // Called once, after every control exists, with the same systems the names came from.
            Modify.AddItems(result, fentedorSystems, translator);

            return result;
        }
    }
}
