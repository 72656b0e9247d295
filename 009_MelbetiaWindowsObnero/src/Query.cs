/*
 * Maps smoke-extraction and ventilation product values, profile shapes and fire performances to
 * display texts, document addresses, family names, images and product lists, and passes name
 * queries through to ObneroDuctManager and ObneroAccessoryManager. The duct-manager wrappers share
 * one rule: the translator's language is trimmed, or becomes null when blank, before it reaches
 * the manager. Parsing text back to a product tries DisplayName first, then the translator, then
 * SAM's enum parsing, so DisplayName and the parser must stay in step. The class is static and
 * keeps no state, so calls can come in any order.
 */
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using SAM.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Melbetia.Windows.Obnero
{
    public static class Query
    {
        /// <summary>
        /// Returns a fixed certificate address shared by each group of product values listed
        /// together. Any value not listed, Undefined included, yields null, so callers must check
        /// for null before using the result.
        /// </summary>
        public static string CertificationLink(this ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            switch (obneroSmokeExtractionAndVentilationProduct)
            {
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                    return "https://docs.vendor.example/certificates/ventilation-duct-500-pl.pdf";

                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                    return "https://cdn.vendor.example/certificates/ibr-urkunde-ad40-de-at.pdf";

                default:
                    return null;
            }
        }

        /// <summary>
        /// These texts are also the match keys for
        /// ObneroSmokeExtractionAndVentilationProduct(string, Translator). Changing one changes
        /// which input strings parse back to that value. Values without a case fall back to SAM's
        /// Description of the enum value.
        /// </summary>
        public static string DisplayName(this ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            switch (obneroSmokeExtractionAndVentilationProduct)
            {
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                    // Entries 472.25, 472.40 and 472.50 differ only in their numeric suffix. If
                    // two cases ever returned the same text, the parser would return whichever
                    // value comes first in enum order.
                    return "Vierseitige Kanal – 472.25";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                    return "Vierseitige Kanal – 472.40";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                    return "Dreiseitiger Kanal – 472.90";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                    return "Bekleidung von Stahlblechlüftungsleitungen – 471.40";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:
                    return "Vierseitige Kanal – 472.50";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                    // This text has no numeric suffix, so only this exact string parses back to
                    // PromatectAD_477_40.
                    return "Vierseitige Kanal";
                default:
                    // For values without a case, the parser compares input against this
                    // description, so it acts as their match key.
                    return SAM.Core.Query.Description(obneroSmokeExtractionAndVentilationProduct);
            }
        }

        /// <summary>
        /// Returns null for a null manager, an Undefined alignment or a blank name. Otherwise it
        /// resolves the family name through the manager in the translator's language.
        /// </summary>
        public static string FamilyName(this ObneroDuctManager obneroDuctManager, Translator.Translator translator,Alignment alignment, string name)
        {
            if (obneroDuctManager == null || alignment == Alignment.Undefined || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string language = translator.Language;
            // A blank language becomes null, so the manager never sees whitespace. For example, "
            // pl " becomes "pl" and "  " becomes null.
            language = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            return obneroDuctManager.GetFamilyName(alignment, name, language);
        }

        /// <summary>
        /// Passes Undefined for the type and orientation and leaves their handling to GetNames.
        /// Language and exactMatch are forwarded unchanged.
        /// </summary>
        public static List<string> FamilyNames(this ObneroAccessoryManager obneroAccessoryManager, ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType, string language = null, bool exactMatch = false)
        {
            return obneroAccessoryManager.GetNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Undefined, ObneroOrientation.Undefined, language, exactMatch);
        }

        /// <summary>
        /// Returns null for a null manager. Otherwise every filter is passed to GetNames as given.
        /// </summary>
        public static List<string> FamilyNames(this ObneroAccessoryManager obneroAccessoryManager, ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory, ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroDuctType obneroDuctType,  ObneroSmokeExtractionAndVentilationType obneroSmokeExtractionAndVentilationType, ObneroOrientation obneroOrientation, string language = null, bool exactMatch = false)
        {
            if (obneroAccessoryManager == null)
            {
                return null;
            }

            return obneroAccessoryManager.GetNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, obneroSmokeExtractionAndVentilationType, obneroOrientation, language, exactMatch);
        }

        /// <summary>
        /// Builds family names by pairing up to three base names (ceiling, wall and
        /// wall-intersection slots) with each fire-protection variant as "base: variant". Each
        /// slot's list comes out through its own out parameter, and the return value joins them in
        /// slot order. Example: Promaduct500, Horizontal, SelfsupportingTwoSided sets the ceiling
        /// and wall slots with two variants, so familyNames_1 and familyNames_2 get two entries
        /// each, familyNames_3 stays null and the result holds four entries.
        /// </summary>
        public static List<string> FamilyNames(ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct, ObneroOrientation obneroOrientation, ObneroDuctType obneroDuctType, out List<string> familyNames_1, out List<string> familyNames_2, out List<string> familyNames_3)
        {
            string familyName_Ceiling = null;
            string familyName_Wall = null;
            string familyName_WallIntersection = null;

            List<string> fireProtectionTypes = null;
            switch (obneroSmokeExtractionAndVentilationProduct)
            {
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                    // In the horizontal case only Promaduct500 gets base names. PromaductE600S
                    // horizontal leaves all slots null, so the method returns null.
                    if(obneroOrientation == ObneroOrientation.Horizontal)
                    {
                        if(obneroSmokeExtractionAndVentilationProduct != Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S)
                        {
                            familyName_Ceiling = "Obnero_PROMADUCT®500 Przejście jednostronne przez strop";

                            familyName_Wall = "Obnero_PROMADUCT®500 Przejście obustronne przez strop";
                        }
                    }
                    else
                    {
                        // Any orientation other than Horizontal, Undefined included, lands here.
                        // E600S fills only the ceiling slot, while Promaduct500 fills all three.
                        if(obneroSmokeExtractionAndVentilationProduct == Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S) //"PROMADUCT® E600S"
                        {
                            familyName_Ceiling = "Obnero_PROMADUCT®E600S Przejście przez ścianę";
                        }
                        else
                        {
                            familyName_Ceiling = "Obnero_PROMADUCT®500 Przejście przez ścianę działową";

                            familyName_Wall = "Obnero_PROMADUCT®500 Przejście przez ścianę masywną";
                            familyName_WallIntersection = "Obnero_PROMADUCT®500 Przejście przez ścianę masywną_typ 2";
                        }
                    }
                    // Only the three self-supporting duct types give variants. Any other duct type
                    // leaves fireProtectionTypes null, so nothing is produced even when base names
                    // were set.
                    switch (obneroDuctType)
                    {
                        case ObneroDuctType.SelfsupportingFourSided:
                            // Variant names are written in Polish, matching this product group's
                            // base names.
                            fireProtectionTypes = new List<string>() { "Wariant - Czterościenny" };
                            break;
                        case ObneroDuctType.SelfsupportingThreeSided:
                            fireProtectionTypes = new List<string>() { "Wariant - Trójścienny" };
                            break;
                        case ObneroDuctType.SelfsupportingTwoSided:
                            fireProtectionTypes = new List<string>() { "Wariant - Dwuścienny (lewy)", "Wariant - Dwuścienny (prawy)" };
                            break;
                    }
                    break;

                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                    // Only Horizontal and Vertical set base names. Undefined orientation leaves
                    // every slot null, so the result is null even though a variant list is set.
                    switch (obneroOrientation)
                    {
                        case ObneroOrientation.Horizontal:
                            familyName_Ceiling = "Obnero_477_PROMATECT-Deckendurchführung_4 seitiger";
                            break;
                        case ObneroOrientation.Vertical:
                            familyName_Ceiling = "Obnero_477.40_PROMATECT-Wanddurchführung_4 seitiger";

                            familyName_Wall = "Obnero_477_PROMATECT-Wandanschluss_Massivewand_4 seitiger";
                            break;
                    }

                    // This product ignores obneroDuctType and always uses the single four-sided
                    // variant.
                    fireProtectionTypes = new List<string>() { "4 seitiger Kanal" };
                    break;

                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:

                    // Horizontal fills only the ceiling slot, while Vertical fills all three
                    // slots, giving three results for the single variant.
                    switch (obneroOrientation)
                    {
                        case ObneroOrientation.Horizontal:
                            familyName_Ceiling = "Obnero_472_PROMATECT-Deckendurchführung_4 seitiger";
                            break;
                        case ObneroOrientation.Vertical:
                            familyName_Ceiling = "Obnero_472_PROMATECT-Wanddurchführung_4 seitiger";

                            familyName_Wall = "Obnero_472_PROMATECT-Wanddurchführung_Trennwand_4 seitiger";

                            familyName_WallIntersection = "Obnero_472_PROMATECT-Wandanschluss_Massivewand_4 seitiger";
                            break;

                    }

                    // Like 477_40, these products ignore obneroDuctType and use the one four-sided
                    // variant.
                    fireProtectionTypes = new List<string>() { "4 seitiger Kanal" };
                    break;

                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                    // Only Horizontal sets base names here, so Vertical or Undefined with
                    // PromatectAD_471_40 returns null.
                    switch (obneroOrientation)
                    {
                        case ObneroOrientation.Horizontal:
                            familyName_Ceiling = "Obnero_471_PROMATECT-Wanddurchführung_4 seitiger";

                            familyName_Wall = "Obnero_471_PROMATECT-Wanddurchführung_Trennwand_4 seitiger";
                            break;
                    }

                    // The variant is set for every orientation, but without base names it produces
                    // nothing.
                    fireProtectionTypes = new List<string>() { "4 seitiger Kanal" };
                    break;
            }

            // The out parameters must be assigned on every path. Products outside the switch reach
            // here with no base names and no variants, so all three stay null.
            familyNames_1 = null;
            familyNames_2 = null;
            familyNames_3 = null;
            // The variant loop is the outer loop, but each slot has its own list. Within a slot,
            // entries therefore follow the variant order, for example left then right.
            if (fireProtectionTypes != null)
            {
                foreach (string fireProtectionType in fireProtectionTypes)
                {
                    if(familyName_Ceiling != null)
                    {
                        // Lists are created lazily, so a slot without a base name stays null
                        // rather than becoming an empty list.
                        if(familyNames_1 == null)
                        {
                            familyNames_1 = new List<string>();
                        }

                        familyNames_1.Add(string.Format("{0}: {1}", familyName_Ceiling, fireProtectionType));
                    }

                    if (familyName_Wall != null)
                    {
                        if (familyNames_2 == null)
                        {
                            familyNames_2 = new List<string>();
                        }

                        familyNames_2.Add(string.Format("{0}: {1}", familyName_Wall, fireProtectionType));
                    }

                    if (familyName_WallIntersection != null)
                    {
                        if (familyNames_3 == null)
                        {
                            familyNames_3 = new List<string>();
                        }

                        familyNames_3.Add(string.Format("{0}: {1}", familyName_WallIntersection, fireProtectionType));
                    }
                }
            }

            // Returns null, not an empty list, when no slot produced a name. Callers therefore
            // test for null rather than Count.
            if(familyNames_1 == null && familyNames_2 == null && familyNames_3 == null)
            {
                return null;
            }

            // All slot-1 names come first, then slot 2, then slot 3, so the result order follows
            // slots before variants.
            List<string> result = new List<string>();
            if(familyNames_1 != null)
            {
                result.AddRange(familyNames_1);
            }

            if (familyNames_2 != null)
            {
                result.AddRange(familyNames_2);
            }

            if (familyNames_3 != null)
            {
                result.AddRange(familyNames_3);
            }

            return result;

        }

        /// <summary>
        /// Returns null for a null manager or blank input. The input may be either a name or a
        /// family name, and the manager resolves it in the normalized language.
        /// </summary>
        public static string FileName(this ObneroDuctManager obneroDuctManager, Translator.Translator translator, string nameOrFamilyName)
        {
            if (obneroDuctManager == null || string.IsNullOrWhiteSpace(nameOrFamilyName))
            {
                return null;
            }

            string language = translator.Language;
            language = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            return obneroDuctManager.GetFileName(nameOrFamilyName, language);
        }

        /// <summary>
        /// Maps each profile shape to an embedded resource image. Undefined and any unlisted shape
        /// return null.
        /// </summary>
        public static Image Image(this ObneroProfileShape obneroProfileShape)
        {
            switch (obneroProfileShape)
            {
                case ObneroProfileShape.CircularHollow:
                    return Properties.Resources.circular_hollow_section;

                case ObneroProfileShape.CShape:
                    return Properties.Resources.c_shape;

                case ObneroProfileShape.IShape:
                    return Properties.Resources.i_shape;

                case ObneroProfileShape.LShape:
                    return Properties.Resources.l_shape;

                case ObneroProfileShape.RectangularHollow:
                    return Properties.Resources.rectangular_hollow_section;

                case ObneroProfileShape.SquareHollow:
                    return Properties.Resources.square_hollow_section;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns false rather than null for a null manager or a blank name. Otherwise validity is
        /// decided by the manager for the normalized language.
        /// </summary>
        public static bool IsValid(this ObneroDuctManager obneroDuctManager, Translator.Translator translator, string name)
        {
            if (obneroDuctManager == null || string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            string language = translator.Language;
            language = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            return obneroDuctManager.IsValid(name, language);
        }

        /// <summary>
        /// Returns the product's web page address. The two Promaduct values share one address, and
        /// any other value returns null.
        /// </summary>
        public static string Link(this ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            switch (obneroSmokeExtractionAndVentilationProduct)
            {
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-lueftungsleitungen/konstruktion-472-25-at/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-lueftungsleitungen/konstruktion-472-40-at/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-lueftungsleitungen/konstruktion-472-90-at/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-lueftungsleitungen/konstruktion-471-40-at/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-lueftungsleitungen/konstruktion-472-50/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                    return "https://www.vendor.example/de-at/brandschutz/produkte-konstruktionen/konstruktionen/lueftung/brandschutz-fuer-entrauchungsleitungen/konstruktion-477-40-at/";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                    return "https://www.vendor.example/pl-pl/budownictwo/wentylacja-oddymianie/";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Mirrors FamilyName with the same guards and language handling, but asks the manager for
        /// the name instead of the family name.
        /// </summary>
        public static string Name(this ObneroDuctManager obneroDuctManager, Translator.Translator translator, Alignment alignment, string name)
        {
            if (obneroDuctManager==null || alignment == Alignment.Undefined || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            string language = translator.Language;
            language = string.IsNullOrWhiteSpace(language) ? null : language.Trim();

            return obneroDuctManager.GetName(alignment, name, language);
        }

        /// <summary>
        /// Returns the performance declaration address. The AD values share one document, L500 has
        /// its own and the two Promaduct values share a third. Unlisted values return null.
        /// </summary>
        public static string PerformanceDeclarationLink(this ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            switch (obneroSmokeExtractionAndVentilationProduct)
            {
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_90:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_471_40:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_25:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_472_40:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectAD_477_40:
                    return "https://cdn.vendor.example/datasheets/ad-technisches-datenblatt.pdf";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromatectL500_472_50:
                    return "https://cdn.vendor.example/datasheets/l500-technisches-datenblatt.pdf";
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Promaduct500:
                case Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.PromaductE600S:
                    return "https://www.vendor.example/downloads/kdwu-42-e600s.pdf";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a fixed list of ten entries. For Circle and then Rectangle it adds two
        /// inspection-flap entries (R90, R120) and three revision-door entries (R90, R120, R60), so
        /// Circle's five come before Rectangle's five.
        /// </summary>
        public static List<ObneroCompartmentationEquipment> ObneroCompartmentationEquipments(Translator.Translator translator)
        {
            List<ObneroCompartmentationEquipment> result = new List<ObneroCompartmentationEquipment>();

            ObneroCompartmentationType[] obneroCompartmentationTypes = new ObneroCompartmentationType[] { ObneroCompartmentationType.Circle, ObneroCompartmentationType.Rectangle };
            foreach (ObneroCompartmentationType obneroCompartmentationType in obneroCompartmentationTypes)
            {
                // Each entry's name comes from TranslateOther using a type key, with the built-in
                // text passed as the fallback. The translator is called once per entry.
                result.Add(new ObneroCompartmentationEquipment(obneroCompartmentationType, translator.TranslateOther("TypeName.InspectionFlap", "Rewizyjna klapa Obnero® typ SP"), ObneroFirePerformance.R90));
                result.Add(new ObneroCompartmentationEquipment(obneroCompartmentationType, translator.TranslateOther("TypeName.InspectionFlap", "Rewizyjna klapa Obnero® typ SP"), ObneroFirePerformance.R120));
                result.Add(new ObneroCompartmentationEquipment(obneroCompartmentationType, translator.TranslateOther("TypeName.RevisionDoor", "Drzwi rewizyjne Obnero"), ObneroFirePerformance.R90));
                result.Add(new ObneroCompartmentationEquipment(obneroCompartmentationType, translator.TranslateOther("TypeName.RevisionDoor", "Drzwi rewizyjne Obnero"), ObneroFirePerformance.R120));
                result.Add(new ObneroCompartmentationEquipment(obneroCompartmentationType, translator.TranslateOther("TypeName.RevisionDoor", "Drzwi rewizyjne Obnero"), ObneroFirePerformance.R60));
            }

            return result;
        }

        /// <summary>
        /// Parses text into a product in three stages: an exact DisplayName match, then the
        /// translator's enum lookup, then SAM's generic enum parsing.
        /// </summary>
        public static ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct(string text, Translator.Translator translator)
        {
            // Only serves as the out target for TryGetEnum and is not returned unless that lookup
            // succeeds.
            ObneroSmokeExtractionAndVentilationProduct result = default;
            if (string.IsNullOrWhiteSpace(text))
            {
                // Blank or whitespace text short-circuits to Undefined before any lookup.
                return Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            }

            // The comparison is ordinal and case-sensitive, and the first enum value whose
            // DisplayName matches wins. For example, "Dreiseitiger Kanal – 472.90" returns
            // PromatectAD_472_90.
            foreach (ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct in Enum.GetValues(typeof(ObneroSmokeExtractionAndVentilationProduct)))
            {
                if (text == obneroSmokeExtractionAndVentilationProduct.DisplayName())
                {
                    return obneroSmokeExtractionAndVentilationProduct;
                }
            }

            // A null translator skips this stage and falls through to SAM's parsing.
            if (translator != null)
            {
                if (translator.TryGetEnum(text, out result))
                {
                    return result;
                }
            }

            // The last fallback; its result for text that matches nothing is decided by
            // SAM.Core.Query.Enum.
            return SAM.Core.Query.Enum<ObneroSmokeExtractionAndVentilationProduct>(text);
        }

        /// <summary>
        /// Chooses structural protection products from the numeric fire performance and whether the
        /// translator's language is Polish. It returns null for Undefined or for a performance with
        /// no numeric value.
        /// </summary>
        public static List<ObneroStructuralProtectionProduct> ObneroStructuralProtectionProducts(this ObneroFirePerformance obneroFirePerformance, Translator.Translator translator = null)
        {
            if(obneroFirePerformance == ObneroFirePerformance.Undefined)
            {
                return null;
            }

            // FirePreformance converts the enum to a number, and NaN means no numeric value
            // exists, which makes the method return null.
            double firePerformance = Melbetia.Core.Obnero.Query.FirePreformance(obneroFirePerformance);
            if(double.IsNaN(firePerformance))
            {
                return null;
            }

            List<ObneroStructuralProtectionProduct> result = new List<ObneroStructuralProtectionProduct>();

            // A null translator gives a null language, which takes the non-Polish branch.
            Language? language = translator?.GetLanguage();
            if (language.HasValue && language.Value == Translator.Language.Polish)
            {
                // The threshold is inclusive, so exactly 30 gives the low list. A value of 60 in
                // Polish gives C1060, SL300ST and SL300.
                if (firePerformance <= 30)
                {
                    result.Add(ObneroStructuralProtectionProduct.CL300);
                    result.Add(ObneroStructuralProtectionProduct.SD600);

                }
                else
                {
                    result.Add(ObneroStructuralProtectionProduct.C1060);
                    result.Add(ObneroStructuralProtectionProduct.SL300ST);
                    result.Add(ObneroStructuralProtectionProduct.SL300);
                }
            }
            else
            {
                // Outside Polish, a value of 30 or less gives only CL300. Higher values give
                // SL170, SL300ST and SL300, in that order.
                if (firePerformance <= 30)
                {
                    result.Add(ObneroStructuralProtectionProduct.CL300);
                }
                else
                {
                    result.Add(ObneroStructuralProtectionProduct.SL170);
                    result.Add(ObneroStructuralProtectionProduct.SL300ST);
                    result.Add(ObneroStructuralProtectionProduct.SL300);
                }
            }

            return result;
        }

    }

}
