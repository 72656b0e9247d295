/*
 * Builds the WinForms filter controls used to pick fire-protection systems, and turns what the
 * user set in those controls back into filter objects. One path builds a list of controls with
 * FilterControls. Steel construction casings are driven by a dimensions type, and wood casings by
 * a 2D section. Each list is then filled through Modify.AddItems with the manager's systems of the
 * matching system type. The other path starts at FentedorFilters, which walks a panel's controls
 * or a plain list. It passes each control to FentedorFilter, which picks the matching filter
 * factory by control type and Name. The Name each control gets when built is the same key used to
 * find its filter, so the two paths must agree on those constants.
 */
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using Melbetia.Translator;
using Melbetia.Windows.Controls;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Windows.Fentedor
{
    public static partial class Create
    {
        /// <summary>
        /// Returns null when the manager is null or either enum is Undefined. It also returns null
        /// when the manager has no casing dimensions for the support type. Otherwise it returns a
        /// translated grid control built over those dimensions.
        /// </summary>
        public static IDimensionControl DimensionControl(this FentedorSystemManager fentedorSystemManager, FentedorSteelSupportType fentedorSteelSupportType, FentedorDimensionsType fentedorDimensionsType, Translator.Translator translator)
        {
            if (fentedorSystemManager == null || fentedorSteelSupportType == FentedorSteelSupportType.Undefined || fentedorDimensionsType == FentedorDimensionsType.Undefined)
            {
                return null;
            }

            // A User dimensions type gets the section-based overload with no preset values, so
            // its control starts empty instead of using a grid.
            if (fentedorDimensionsType == FentedorDimensionsType.User)
            {
                // The three trailing nulls are the dimension, area and thickness values that the
                // section overload below fills from a section.
                return fentedorSystemManager.DimensionControl(fentedorSteelSupportType, fentedorDimensionsType, translator, null, null, null);
            }

            // The grid is built directly over this object, so a missing entry ends the method with
            // null rather than an empty grid.
            FentedorSteelConstructionCasingDimensions fentedorSteelConstructionCasingDimensions = fentedorSystemManager.GetFentedorSteelConstructionCasingDimensions(fentedorSteelSupportType);
            if (fentedorSteelConstructionCasingDimensions == null)
            {
                return null;
            }

            DataViewGridDimensionControl result = new DataViewGridDimensionControl(fentedorSteelConstructionCasingDimensions, translator);
            // Translation runs on the finished grid, so it sees whatever captions the constructor
            // set.
            Melbetia.Translator.Query.TranslateControl(translator, result);
            return result;
        }

        /// <summary>
        /// Derives the steel support type from the section and returns null when it is Undefined.
        /// It then reads the section's three display values, scales and rounds each one, and passes
        /// them on as dimension, area and thickness. The call goes to the same six-argument
        /// overload that the User branch above uses with nulls.
        /// </summary>
        public static IDimensionControl DimensionControl(this FentedorSystemManager fentedorSystemManager, MelbetiaSection2D melbetiaSection2D, FentedorDimensionsType fentedorDimensionsType, Translator.Translator translator)
        {
            if (fentedorSystemManager == null || melbetiaSection2D == null)
            {
                return null;
            }

            FentedorSteelSupportType fentedorSteelSupportType = Melbetia.Core.Fentedor.Query.FentedorSteelSupportType(melbetiaSection2D);
            if (fentedorSteelSupportType == FentedorSteelSupportType.Undefined)
            {
                return null;
            }

            // Each value stays null unless its display value is a number, so a NaN measurement
            // reaches the control as null, never as NaN.
            double? dimension = null;
            double? area = null;
            double? thickness = null;


            Melbetia.Core.Query.DisplayDimensions(melbetiaSection2D, out double width, out double height, out double profileWallHeight);
            if (!double.IsNaN(width))
            {
                // Width is scaled by 1000 and rounded to a whole number, so 0.2 becomes 200.
                // Math.Round sends an exact midpoint to the even neighbour, so 12.5 gives 12.
                dimension = Math.Round(width * 1000);
            }
            if (!double.IsNaN(height))
            {
                // The second display value, read into height, is passed on as area, with the same
                // factor of 1000. For example, 0.3 gives 300.
                area = Math.Round(height * 1000);
            }
            if (!double.IsNaN(profileWallHeight))
            {
                // Here the factor is 100 * 100 = 10,000, not 1000, so a profileWallHeight of
                // 0.0015 gives 15.
                thickness = Math.Round(profileWallHeight * 100 * 100);
            }

            return fentedorSystemManager.DimensionControl(fentedorSteelSupportType, fentedorDimensionsType, translator, dimension, area, thickness);
        }

        /// <summary>
        /// Builds a two-value dimension control straight from a section, with no manager and no
        /// support-type lookup. Its captions are fixed to "h[mm]" and "b[mm]" and its image is a
        /// fixed resource. The section's three display values feed the two dimension values and the
        /// section area.
        /// </summary>
        public static IDimensionControl DimensionControl(MelbetiaSection2D fentedorSection2D, Translator.Translator translator)
        {
            double? width = null;
            double? height = null;
            double? area = null;

            // The call is the same as in the overload above, but here the third output is read as
            // an area and ends up in SectionArea.
            Melbetia.Core.Query.DisplayDimensions(fentedorSection2D, out double width_, out double height_, out double area_);
            if (!double.IsNaN(width_))
            {
                // Width and height use a factor of 1000. For example, 0.15 becomes 150.
                width = Math.Round(width_ * 1000);
            }
            if (!double.IsNaN(height_))
            {
                height = Math.Round(height_ * 1000);
            }
            if (!double.IsNaN(area_))
            {
                // The area uses a factor of 10,000, so 0.0016 becomes 16.
                area = Math.Round(area_ * 100 * 100);
            }


            DoubleDimensionControl result = new DoubleDimensionControl();
            result.DimensionDescription_1 = "h[mm]";
            result.DimensionDescription_2 = "b[mm]";
            result.Image = Properties.Resources.profil_zamkniety_kwadratowy;


            // The captions are already set when TranslateControl runs. The numeric values are
            // assigned only afterwards.
            Melbetia.Translator.Query.TranslateControl(translator, result);

            // Each property is assigned only when its value was produced above. A missing
            // measurement leaves the control with the value it started with.
            if (width != null && width.HasValue && !double.IsNaN(width.Value))
            {
                result.DimensionValue_1 = width.Value;
            }

            if (height != null && height.HasValue && !double.IsNaN(height.Value))
            {
                result.DimensionValue_2 = height.Value;
            }

            if (area != null && area.HasValue && !double.IsNaN(area.Value))
            {
                result.SectionArea = area.Value;
            }

            return result;
        }

        /// <summary>
        /// Returns null for Undefined. Otherwise the list holds, in this order: the dimensions-type
        /// combo, the steel support type control, the dimension control for that support type, and
        /// combos for fire performance, fire sides number, protection mounting method, plate
        /// configuration and critical temperature. The combos are then filled from the manager's
        /// steel construction casing systems. The dimensions combo gets its selection last.
        /// </summary>
        public static List<IFilterControl> FilterControls(this FentedorDimensionsType fentedorDimensionsType, FentedorSystemManager fentedorSystemManager, Translator.Translator translator = null)
        {
            if(fentedorDimensionsType == FentedorDimensionsType.Undefined)
            {
                return null;
            }

            List<IFilterControl> result = new List<IFilterControl>();

            string description = null;

            // The key names the text to look up, and the last argument is the text passed along
            // with it for that key.
            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.Dimensions", "Wymiary");


            // The dimensions combo is named after the enum type itself. It is the only control in
            // this list not named by a FentedorSpecification constant.
            ComboBoxFilterControl dimensions = new ComboBoxFilterControl()
            {
                Name = typeof(FentedorDimensionsType).Name,
                Description = description,
                Image = Properties.Resources.ikonka_wytrzymalosc_na_obciazenia
            };

            // Every member except Undefined becomes an item, in the order Enum.GetValues returns
            // them, so User is offered next to the preset types.
            List<FentedorDimensionsType> values = Enum.GetValues(typeof(FentedorDimensionsType)).Cast<FentedorDimensionsType>().ToList();
            values.Remove(FentedorDimensionsType.Undefined);
            dimensions.AddRange(translator, values);
            result.Add(dimensions);

            // The dimension control is built from the support type that the new support-type
            // control reports right away, so the two agree when the list is built. If that type is
            // Undefined or the manager is null, DimensionControl returns null, and that null is
            // added to the list as it is.
            FentedorSteelSupportTypeControl fentedorSteelSupportTypeControl = fentedorDimensionsType.FentedorSteelSupportTypeControl(translator);
            result.Add(fentedorSteelSupportTypeControl);
            result.Add(fentedorSystemManager.DimensionControl(fentedorSteelSupportTypeControl.FentedorSteelSupportType, fentedorDimensionsType, translator));

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.FirePerformance", "Klasa odporności ogniowej (R)EI [min]");

            // Each combo's Name is a FentedorSpecification constant that FentedorFilter matches by
            // equality. Renaming one here means its filter is no longer produced.
            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.HeaderName.FirePerformance,
                Description = description,
                Image = Query.Image(FentedorSpecification.HeaderName.FirePerformance)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.FireSidesNumber", "Liczba stron działania ognia");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.FireSidesNumber,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.FireSidesNumber)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.ProtectionMountingMethod", "Sposób mocowania zabezpieczenia [opcja]");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.ProtectionMountingMethod,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.ProtectionMountingMethod)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.PlateConfiguration", "Konfiguracja opłytowania");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.PlateConfiguration,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.PlateConfiguration)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.CriticalTemperature", "Temperatura krytyczna Tkr [°C]");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.CriticalTemperature,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.CriticalTemperature)
            });

            // In this method the list already holds several controls at this point, so the
            // condition holds. A null manager is absorbed by the ?. call, which leaves
            // fentedorSystems null and skips AddItems.
            if (result != null && result.Count != 0)
            {
                // Only SteelConstructionCasing systems are fetched. The whole control list is
                // passed to Modify.AddItems with them.
                List<FentedorSystem> fentedorSystems = fentedorSystemManager?.GetFentedorSystems(FentedorSystemType.SteelConstructionCasing, null);
                if (fentedorSystems != null && fentedorSystems.Count != 0)
                {
                    Modify.AddItems(result, fentedorSystems, translator);
                }
            }

            // The current dimensions type is selected only after the combo received its items from
            // AddRange and Modify.AddItems.
            dimensions.SetText(translator, fentedorDimensionsType);

            return result;
        }

        /// <summary>
        /// Builds the wood casing filter list, in this order: a two-value dimension control from
        /// the section, then the wood casing type combo, the weight number field, and combos for
        /// fire sides number, type and protection mounting method. It then fills the list from the
        /// manager's WoodCasing systems. A null manager only skips that last step.
        /// </summary>
        public static List<IFilterControl> FilterControls(this FentedorSystemManager fentedorSystemManager, MelbetiaSection2D melbetiaSection2D, Translator.Translator translator = null)
        {
            List<IFilterControl> result = new List<IFilterControl>();

            string description = null;


            // The manager-free section overload is used, so no steel support type is derived and
            // no casing dimensions are looked up for wood casings.
            result.Add(DimensionControl(melbetiaSection2D, translator));

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.WoodCasingType", "Wybór elementu budowlanego");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.WoodCasingType,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.WoodCasingType)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "NumberFilterControl.Weight", "Masa zabudowy [kg/m2]");

            // This is a NumberFilterControl, not a combo, so FentedorFilter reaches
            // FentedorWeightFilter through its number branch.
            result.Add(new NumberFilterControl()
            {
                Name = FentedorSpecification.HeaderName.Weight,
                Description = description,
                Image = Query.Image(FentedorSpecification.HeaderName.Weight)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.FireSidesNumber", "Liczba stron działania ognia");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.FireSidesNumber,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.FireSidesNumber)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.Type", "Typ opłytowania [SYDETO]");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.HeaderName.Type,
                Description = description,
                Image = Query.Image(FentedorSpecification.HeaderName.Type)
            });

            description = Melbetia.Translator.Query.TranslateOther(translator, "ComboBoxFilterControl.ProtectionMountingMethod", "Sposób mocowania zabezpieczenia [opcja]");

            result.Add(new ComboBoxFilterControl()
            {
                Name = FentedorSpecification.ParameterName.ProtectionMountingMethod,
                Description = description,
                Image = Query.Image(FentedorSpecification.ParameterName.ProtectionMountingMethod)
            });


            if (result != null && result.Count != 0)
            {
                // Only WoodCasing systems are fetched here, so these controls are filled from a
                // different set than the steel list.
                List<FentedorSystem> fentedorSystems = fentedorSystemManager?.GetFentedorSystems(FentedorSystemType.WoodCasing, null);
                if (fentedorSystems != null && fentedorSystems.Count != 0)
                {
                    Modify.AddItems(result, fentedorSystems, translator);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null only for a null control. An empty selection becomes null, so the filter
        /// receives null rather than "".
        /// </summary>
        public static FentedorAntiburglaryResistanceClassFilter FentedorAntiburglaryResistanceClassFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorAntiburglaryResistanceClassFilter(value);
        }

        /// <summary>
        /// Empty text is set to null, and a value that TryConvert cannot turn into a number also
        /// yields a null temperature. The filter is still created in both cases, carrying null.
        /// </summary>
        public static FentedorCriticalTemperatureFilter FentedorCriticalTemperatureFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            if (!SAM.Core.Query.TryConvert(value, out double? value_temp))
            {
                value_temp = null;
            }

            return new FentedorCriticalTemperatureFilter(value_temp);
        }

        /// <summary>
        /// Picks the filter constructor by the control's concrete type. A single-value control
        /// passes one casing dimensions object with one value and an area. A two-value control
        /// passes a list of dimensions with two values and an area. The grid passes its dimensions
        /// with Dimension_1, Dimension_2 and the area. Any other implementation returns null.
        /// </summary>
        public static FentedorDimensionFilter FentedorDimensionFilter(this IDimensionControl dimensionControl)
        {
            if(dimensionControl == null)
            {
                return null;
            }

            if(dimensionControl is SingleDimensionControl)
            {
                SingleDimensionControl singleDimensionControl = (SingleDimensionControl)dimensionControl;
                return new FentedorDimensionFilter(singleDimensionControl.FentedorSteelConstructionCasingDimensions, singleDimensionControl.DimensionValue, singleDimensionControl.SectionArea);
            }

            if (dimensionControl is DoubleDimensionControl)
            {
                DoubleDimensionControl doubleDimensionControl = (DoubleDimensionControl)dimensionControl;
                return new FentedorDimensionFilter(doubleDimensionControl.FentedorSteelConstructionCasingDimensionsList, doubleDimensionControl.DimensionValue_1, doubleDimensionControl.DimensionValue_2, doubleDimensionControl.SectionArea);
            }

            if (dimensionControl is DataViewGridDimensionControl)
            {
                DataViewGridDimensionControl dataViewGridDimensionControl = (DataViewGridDimensionControl)dimensionControl;
                return new FentedorDimensionFilter(dataViewGridDimensionControl.FentedorSteelConstructionCasingDimensions, dataViewGridDimensionControl.Dimension_1, dataViewGridDimensionControl.Dimension_2, dataViewGridDimensionControl.SectionArea);
            }

            return null;
        }

        /// <summary>
        /// Looks up the casing dimensions for all the given support types and wraps them with the
        /// given values. It returns null when the manager or the support types are null, or when
        /// the lookup returns null.
        /// </summary>
        public static FentedorDimensionFilter FentedorDimensionFilter(this FentedorSystemManager fentedorSystemManager, IEnumerable<FentedorSteelSupportType> fentedorSteelSupportTypes, double? dimension_1, double? dimension_2, double? sectionArea)
        {
            if (fentedorSystemManager == null || fentedorSteelSupportTypes == null)
            {
                return null;
            }

            List<FentedorSteelConstructionCasingDimensions> fentedorSteelConstructionCasingDimensionsList = fentedorSystemManager.GetFentedorSteelConstructionCasingDimensionsList(fentedorSteelSupportTypes);
            if (fentedorSteelConstructionCasingDimensionsList == null)
            {
                return null;
            }

            return new FentedorDimensionFilter(fentedorSteelConstructionCasingDimensionsList, dimension_1, dimension_2, sectionArea);
        }

        /// <summary>
        /// Moves an existing filter's Dimension_1, Dimension_2 and SectionArea onto a new set of
        /// support types. A null filter passes three nulls, so the result covers the new dimensions
        /// without values.
        /// </summary>
        public static FentedorDimensionFilter FentedorDimensionFilter(this FentedorSystemManager fentedorSystemManager, IEnumerable<FentedorSteelSupportType> fentedorSteelSupportTypes, FentedorDimensionFilter fentedorDimensionFilter)
        {
            if(fentedorSystemManager == null || fentedorSteelSupportTypes == null)
            {
                return null;
            }

            return fentedorSystemManager.FentedorDimensionFilter(fentedorSteelSupportTypes, fentedorDimensionFilter?.Dimension_1, fentedorDimensionFilter?.Dimension_2, fentedorDimensionFilter?.SectionArea);
        }

        /// <summary>
        /// Maps a control to its filter by type first and then by Name. A control whose Name
        /// matches none of the branches returns null and is dropped by FentedorFilters. Number
        /// controls are checked before combo controls, so a Name is matched only within its own
        /// control type.
        /// </summary>
        public static IFentedorFilter FentedorFilter(this IFilterControl filterControl)
        {
            if (filterControl is NumberFilterControl)
            {
                if (filterControl.Name == FentedorSpecification.HeaderName.Weight)
                {
                    return FentedorWeightFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.HeaderName.Thickness)
                {
                    return FentedorThicknessFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.HeaderName.MaxHeight)
                {
                    return FentedorMaxHeightFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.HeaderName.SoundInsulation)
                {
                    return FentedorSoundInsulationFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.MinSuspension)
                {
                    return FentedorMinSuspensionFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.SoundAbsorption)
                {
                    return FentedorSoundAbsorptionFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.MaxFireCurtainHeight)
                {
                    return FentedorMaxFireCurtainHeightFilter((NumberFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.MaxConstructionSpan)
                {
                    return FentedorMaxConstructionSpanFilter((NumberFilterControl)filterControl);
                }
            }

            if(filterControl is ComboBoxFilterControl)
            {
                if (filterControl.Name == FentedorSpecification.HeaderName.Type)
                {
                    return FentedorTypeFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.HeaderName.FirePerformance)
                {
                    return FentedorFirePerformanceFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.FireProtectionSide)
                {
                    return FentedorFireProtectionSideFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.InsulationMaterial)
                {
                    return FentedorInsulationMaterialFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.MountingMethod)
                {
                    return FentedorMountingMethodFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.SoundInsulationGain)
                {
                    return FentedorSoundInsulationGainFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.AntiburglaryResistanceClass)
                {
                    return FentedorAntiburglaryResistanceClassFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.ProtectionMountingMethod)
                {
                    return FentedorProtectionMountingMethodFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.FireSidesNumber)
                {
                    return FentedorFireSidesNumberFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.PlateConfiguration)
                {
                    return FentedorPlateConfigurationFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.CriticalTemperature)
                {
                    return FentedorCriticalTemperatureFilter((ComboBoxFilterControl)filterControl);
                }
                if (filterControl.Name == FentedorSpecification.ParameterName.WoodCasingType)
                {
                    return FentedorWoodCasingTypeFilter((ComboBoxFilterControl)filterControl);
                }
            }

            // Converting a support-type control overwrites its Name with the SteelSupportType
            // constant every time, before its filter is built. Calling FentedorFilter therefore
            // changes the control.
            if (filterControl is FentedorSteelSupportTypeControl)
            {
                FentedorSteelSupportTypeControl fentedorSteelSupportTypeControl = (FentedorSteelSupportTypeControl)filterControl;
                fentedorSteelSupportTypeControl.Name = FentedorSpecification.ParameterName.SteelSupportType;

                return FentedorSteelSupportTypeFilter(fentedorSteelSupportTypeControl);
            }

            // Any IDimensionControl that reaches here goes to FentedorDimensionFilter, which
            // itself returns null for implementations it does not know.
            if (filterControl is IDimensionControl)
            {
                return FentedorDimensionFilter((IDimensionControl)filterControl);
            }

            return null;
        }

        /// <summary>
        /// Returns null for a null panel. Otherwise it converts the panel's direct child controls
        /// that implement IFilterControl, in the order of the Controls collection. Other controls,
        /// and filter controls nested inside containers, are not collected.
        /// </summary>
        public static List<IFentedorFilter> FentedorFilters(this FlowLayoutPanel flowLayoutPanel)
        {
            Control.ControlCollection controlCollection = flowLayoutPanel?.Controls;
            if (controlCollection == null)
            {
                return null;
            }

            List<IFilterControl> filterControls = new List<IFilterControl>();
            foreach (object @object in controlCollection)
            {
                IFilterControl filterControl = @object as IFilterControl;
                if(filterControl == null)
                {
                    continue;
                }

                filterControls.Add(filterControl);
            }

            return filterControls.FentedorFilters();
        }

        /// <summary>
        /// Returns null only for a null sequence. A null entry passes none of the type checks in
        /// FentedorFilter, so it yields null and is skipped like any unmatched control. The result
        /// can therefore be empty.
        /// </summary>
        public static List<IFentedorFilter> FentedorFilters(this IEnumerable<IFilterControl> filterControls)
        {
            if(filterControls == null)
            {
                return null;
            }

            List<IFentedorFilter> result = new List<IFentedorFilter>();
            foreach(IFilterControl filterControl in filterControls)
            {
                IFentedorFilter fentedorFilter = filterControl.FentedorFilter();
                if(fentedorFilter == null)
                {
                    continue;
                }

                result.Add(fentedorFilter);
            }

            return result;
        }

        /// <summary>
        /// Unlike the string filters, whitespace-only text also counts as no value here. Text that
        /// TryConvert can turn into a number gives a filter with that number. Empty or unparsable
        /// text gives a filter with null.
        /// </summary>
        public static FentedorFirePerformanceFilter FentedorFirePerformanceFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrWhiteSpace(value))
            {
                return new FentedorFirePerformanceFilter(null);
            }

            if (!SAM.Core.Query.TryConvert(value, out double? value_temp))
            {
                return new FentedorFirePerformanceFilter(null);
            }

            return new FentedorFirePerformanceFilter(value_temp);
        }


        /// <summary>
        /// Empty text becomes null, and any other text is passed through as it is.
        /// </summary>
        public static FentedorFireProtectionSideFilter FentedorFireProtectionSideFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorFireProtectionSideFilter(value);
        }

        /// <summary>
        /// The fire sides number stays a string here. It is not parsed into a number.
        /// </summary>
        public static FentedorFireSidesNumberFilter FentedorFireSidesNumberFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorFireSidesNumberFilter(value);
        }

        /// <summary>
        /// Empty text becomes null before the filter is built.
        /// </summary>
        public static FentedorInsulationMaterialFilter FentedorInsulationMaterialFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorInsulationMaterialFilter(value);
        }

        /// <summary>
        /// Number filters pass Value through without any empty or NaN handling. Only a null control
        /// gives null.
        /// </summary>
        public static FentedorMaxConstructionSpanFilter FentedorMaxConstructionSpanFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorMaxConstructionSpanFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorMaxFireCurtainHeightFilter FentedorMaxFireCurtainHeightFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorMaxFireCurtainHeightFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorMaxHeightFilter FentedorMaxHeightFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorMaxHeightFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorMinSuspensionFilter FentedorMinSuspensionFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorMinSuspensionFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Empty text becomes null, and any other text is kept as it is.
        /// </summary>
        public static FentedorMountingMethodFilter FentedorMountingMethodFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorMountingMethodFilter(value);
        }

        /// <summary>
        /// Empty text becomes null, and any other text is kept as it is.
        /// </summary>
        public static FentedorPlateConfigurationFilter FentedorPlateConfigurationFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorPlateConfigurationFilter(value);
        }


        /// <summary>
        /// This is shared by the steel and wood lists, which both add a combo under the same
        /// ProtectionMountingMethod name.
        /// </summary>
        public static FentedorProtectionMountingMethodFilter FentedorProtectionMountingMethodFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }


            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorProtectionMountingMethodFilter(value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorSoundAbsorptionFilter FentedorSoundAbsorptionFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorSoundAbsorptionFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorSoundInsulationFilter FentedorSoundInsulationFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorSoundInsulationFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// The gain is kept as text, with empty text turned into null.
        /// </summary>
        public static FentedorSoundInsulationGainFilter FentedorSoundInsulationGainFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorSoundInsulationGainFilter(value);
        }

        /// <summary>
        /// The support types offered depend on the dimensions type, through
        /// Core.Fentedor.Query.FentedorSteelSupportTypes. The control is translated before its
        /// height is adjusted.
        /// </summary>
        public static FentedorSteelSupportTypeControl FentedorSteelSupportTypeControl(this FentedorDimensionsType fentedorDimensionsType, Translator.Translator translator)
        {
            FentedorSteelSupportTypeControl result = new FentedorSteelSupportTypeControl(Melbetia.Core.Fentedor.Query.FentedorSteelSupportTypes(fentedorDimensionsType), translator);
            Melbetia.Translator.Query.TranslateControl(translator, result);

            // The User layout has no grid beside it, so the control is made 50 pixels shorter.
            if(fentedorDimensionsType == FentedorDimensionsType.User)
            {
                result.Height = result.Height - 50;
            }

            return result;
        }

        /// <summary>
        /// The filter is built from the support type currently reported by the control. Only a null
        /// control gives null.
        /// </summary>
        public static FentedorSteelSupportTypeFilter FentedorSteelSupportTypeFilter(this FentedorSteelSupportTypeControl fentedorSteelSupportTypeControl)
        {
            if (fentedorSteelSupportTypeControl == null)
            {
                return null;
            }

            return Core.Fentedor.Create.FentedorSteelSupportTypeFilter(fentedorSteelSupportTypeControl.FentedorSteelSupportType);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorThicknessFilter FentedorThicknessFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorThicknessFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Empty text becomes null. The wood list adds this combo under HeaderName.Type, which
        /// FentedorFilter matches in its combo branch.
        /// </summary>
        public static FentedorTypeFilter FentedorTypeFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorTypeFilter(value);
        }

        /// <summary>
        /// Value is passed through as it is.
        /// </summary>
        public static FentedorWeightFilter FentedorWeightFilter(this NumberFilterControl numberFilterControl)
        {
            if (numberFilterControl == null)
            {
                return null;
            }

            return new FentedorWeightFilter(numberFilterControl.Value);
        }

        /// <summary>
        /// Empty text becomes null. This combo appears only in the wood casing list.
        /// </summary>
        public static FentedorWoodCasingTypeFilter FentedorWoodCasingTypeFilter(this ComboBoxFilterControl comboBoxFilterControl)
        {
            if (comboBoxFilterControl == null)
            {
                return null;
            }

            string value = comboBoxFilterControl.Value;
            if (string.IsNullOrEmpty(value))
            {
                value = null;
            }

            return new FentedorWoodCasingTypeFilter(value);
        }
    }
}
