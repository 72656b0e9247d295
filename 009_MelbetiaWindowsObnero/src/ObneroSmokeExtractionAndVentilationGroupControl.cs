/*
 * A WinForms panel that shows one smoke-extraction/ventilation product in a large control above
 * three small type tiles, with two buttons that pick horizontal or vertical orientation. Product,
 * category and duct type are kept in fields and pushed into the large control and every tile,
 * while orientation goes only to the tiles. Setting the product or duct type, or clicking a
 * button, ends in Reload, which refreshes the tiles' family names and decides which tiles show and
 * what tooltip each carries. When the Translator reports Polish and an accessory manager exists,
 * tile lists come from that manager and a tile shows only if its list is non-empty. Otherwise
 * family names come from Query.FamilyNames, and visibility and fixed tooltips come from a switch
 * on the product. The Load handler hands the Translator to the child controls and re-raises their
 * UserActionRequested events as this control's own.
 */
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows.Obnero.Properties;
using SAM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    /// <summary>
    /// The selected orientation lives only in the Active flags of the two buttons, which the
    /// constructors and SetObneroOrientation(ObneroOrientation) always set as opposites. The
    /// selected button is the one whose Active is false.
    /// </summary>
    public class ObneroSmokeExtractionAndVentilationGroupControl : UserControl
    {
        /// <summary>
        /// Last product passed to SetObneroSmokeExtractionAndVentilationProduct. Reload,
        /// SetFamilyNames and every orientation click read it again, so it must hold the product on
        /// show.
        /// </summary>
        private ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct;
        /// <summary>
        /// Stored by the Category setter and read only by the accessory-manager lookups on the
        /// Polish path. Query.FamilyNames does not take it.
        /// </summary>
        private ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory;
        /// <summary>
        /// Stored by the ObneroDuctType setter and passed to both family-name sources.
        /// </summary>
        private ObneroDuctType obneroDuctType;

        /// <summary>
        /// Reload and SetFamilyNames derive orientation from this button's Active flag. Its Visible
        /// flag is reset to true on each product change and cleared for some products on the
        /// non-Polish path.
        /// </summary>
        private ObneroButtonControl ObneroButtonControl_Vertical;
        private Label Label_Line;
        /// <summary>
        /// The ObneroOrientation getter reads this button's Active and Visible flags. Nothing in
        /// this class sets its Visible to false.
        /// </summary>
        private ObneroButtonControl ObneroButtonControl_Horizontal;

        /// <summary>
        /// The large product panel. It receives product, category, duct type, description, both
        /// links and the Translator, but no orientation.
        /// </summary>
        private LoadObneroSmokeExtractionAndVentilationControl LoadObneroSmokeExtractionAndVentilationControl;
        private Label Label_Type;

        /// <summary>
        /// Each tile gets product, category, duct type and orientation from this control. Reload
        /// overwrites its Visible, Tooltip and FamilyNames.
        /// </summary>
        private LoadObneroSmokeExtractionAndVentilationSmallControl LoadObneroSmokeExtractionAndVentilationSmallControl_Type1;
        private LoadObneroSmokeExtractionAndVentilationSmallControl LoadObneroSmokeExtractionAndVentilationSmallControl_Type2;
        private LoadObneroSmokeExtractionAndVentilationSmallControl LoadObneroSmokeExtractionAndVentilationSmallControl_Type3;

        /// <summary>
        /// Raised with this control as sender whenever one of the four child controls raises its
        /// own UserActionRequested, once the Load handler has subscribed to them.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        /// <summary>
        /// Read at every reload to choose the Polish or non-Polish path, and once at Load to
        /// translate the child controls. A null Translator counts as non-Polish, because null never
        /// equals Language.Polish.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        /// <summary>
        /// Only its ObneroAccessoryManager is used. If that is null, Reload leaves tile visibility
        /// as the product setter left it, and SetFamilyNames falls back to Query.FamilyNames.
        /// </summary>
        public ObneroSystemManager ObneroSystemManager { get; set; }

        /// <summary>
        /// Leaves product, tile types and images as InitializeComponent set them, and runs no
        /// Reload. Only the default orientation is fixed here.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationGroupControl()
        {
            InitializeComponent();

            // This overrides InitializeComponent, which leaves both buttons Active. In that state
            // the getter would report Vertical while Reload would use Horizontal.
            ObneroButtonControl_Horizontal.Active = false;
            ObneroButtonControl_Vertical.Active = true;
        }

        /// <summary>
        /// The product is applied before the tile types and images are set. SetObneroOrientation
        /// then pushes the orientation into the tiles and reloads a second time.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationGroupControl(ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            InitializeComponent();

            ObneroButtonControl_Horizontal.Active = false;
            ObneroButtonControl_Vertical.Active = true;

            // Translator and ObneroSystemManager are still null here, so this first Reload
            // always takes the non-Polish path. Polish tiles appear only after a later reload,
            // such as setting ObneroDuctType or the product, or clicking a switch.
            SetObneroSmokeExtractionAndVentilationProduct(obneroSmokeExtractionAndVentilationProduct);

            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationType = ObneroSmokeExtractionAndVentilationType.Type1;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationType = ObneroSmokeExtractionAndVentilationType.Type2;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationType = ObneroSmokeExtractionAndVentilationType.Type3;

            // These resource images replace what each tile held. A later Image_Type1, Image_Type2
            // or Image_Type3 assignment replaces them again.
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Image = Resources.Promaduct_500_Typ_1;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Image = Resources.Promaduct_500_Typ_2;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Image = Resources.Promaduct_500_Typ_3;

            // Needed because the product setter passes the product to the tiles but not the
            // orientation.
            SetObneroOrientation();
        }

        /// <summary>
        /// Assigning the product resets tile visibility, description and links, then reloads.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationProduct ObneroSmokeExtractionAndVentilationProduct { get => obneroSmokeExtractionAndVentilationProduct; set => SetObneroSmokeExtractionAndVentilationProduct(value); }

        public ObneroSmokeExtractionAndVentilationCategory ObneroSmokeExtractionAndVentilationCategory
        {
            get => obneroSmokeExtractionAndVentilationCategory;
            // Unlike ObneroDuctType, this setter does not reload. A new category affects the
            // family names only at the next reload, so set it before the duct type or the product.
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationCategory = value;
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationCategory = value;
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationCategory = value;
                LoadObneroSmokeExtractionAndVentilationControl.ObneroSmokeExtractionAndVentilationCategory = value;
                obneroSmokeExtractionAndVentilationCategory = value;
            }
        }

        /// <summary>
        /// Setting the duct type reloads at once, using the stored product and category and the
        /// current button state.
        /// </summary>
        public ObneroDuctType ObneroDuctType
        {
            get => obneroDuctType;
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroDuctType = value;
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroDuctType = value;
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroDuctType = value;
                LoadObneroSmokeExtractionAndVentilationControl.ObneroDuctType = value;
                obneroDuctType = value;

                Reload();
            }
        }
        /// <summary>
        /// Computed from the buttons on every read. It returns Horizontal only when the horizontal
        /// button is not Active and is visible, and Vertical otherwise, so it never returns
        /// Undefined. Example: after a click on Vertical, Horizontal.Active is true, so this
        /// returns Vertical.
        /// </summary>
        public ObneroOrientation ObneroOrientation
        {
            get
            {
                if (ObneroButtonControl_Horizontal.Active == false && ObneroButtonControl_Horizontal.Visible)
                {
                    return ObneroOrientation.Horizontal;
                }

                return ObneroOrientation.Vertical;
            }
        }

        /// <summary>
        /// Image_Product and the other Appearance properties below store nothing in this class.
        /// Each one reads and writes straight through to a single child control.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Product Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Product
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationControl.Image;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationControl.Image = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Type 1 Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Type1
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Image;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Image = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Type 2 Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Type2
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Image;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Image = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Type 3 Image")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Type3
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Image;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Image = value;
            }
        }

        /// <summary>
        /// The website images and both links belong to the large panel, not to the tiles.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Website Image 1")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Website1
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationControl.WebsiteImage_1;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationControl.WebsiteImage_1 = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Website Image 2")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public System.Drawing.Image Image_Website2
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationControl.WebsiteImage_2;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationControl.WebsiteImage_2 = value;
            }
        }

        /// <summary>
        /// Tooltip_1 to Tooltip_3 write to the tiles, but Reload replaces tile tooltips when a
        /// Polish list is found and for the product cases on the non-Polish path. A value set here
        /// lasts only until the next reload in those cases.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Tooltip 1")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Tooltip_1
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Tooltip 2")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Tooltip_2
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Tooltip 3")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public string Tooltip_3
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Tooltip;
            }
            set
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Tooltip = value;
            }
        }

        /// <summary>
        /// Copies the getter's orientation into all three tiles and reloads. Call it after changing
        /// the button state so the tiles carry the new orientation.
        /// </summary>
        public void SetObneroOrientation()
        {
            ObneroOrientation obneroOrientation = ObneroOrientation;

            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroOrientation = obneroOrientation;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroOrientation = obneroOrientation;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroOrientation = obneroOrientation;

            Reload();
        }

        /// <summary>
        /// A pass-through to the large panel, overwritten by each product change, as is
        /// CertificationLink.
        /// </summary>
        public string PerformanceDeclarationLink
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationControl.PerformanceDeclarationLink;
            }

            set
            {
                LoadObneroSmokeExtractionAndVentilationControl.PerformanceDeclarationLink = value;
            }
        }

        public string CertificationLink
        {
            get
            {
                return LoadObneroSmokeExtractionAndVentilationControl.CertificationLink;
            }

            set
            {
                LoadObneroSmokeExtractionAndVentilationControl.CertificationLink = value;
            }
        }

        /// <summary>
        /// Order matters here. Visibility is first reset to true, the non-Polish product rules then
        /// hide tiles, and Reload runs last so its own rules win.
        /// </summary>
        private void SetObneroSmokeExtractionAndVentilationProduct(Core.Obnero.ObneroSmokeExtractionAndVentilationProduct obneroSmokeExtractionAndVentilationProduct)
        {
            this.obneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;

            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;
            LoadObneroSmokeExtractionAndVentilationControl.ObneroSmokeExtractionAndVentilationProduct = obneroSmokeExtractionAndVentilationProduct;

            // Undoes hides left by the previous product or orientation. The horizontal button's
            // visibility is not reset here.
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = true;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = true;
            ObneroButtonControl_Vertical.Visible = true;

            // On the Polish path nothing is hidden here, because Reload sets each tile from the
            // accessory manager when one exists.
            if (Translator?.GetLanguage() != Language.Polish)
            {
                switch (obneroSmokeExtractionAndVentilationProduct)
                {
                    // For this product only the first tile and the horizontal button remain.
                    // Reload has no case for this product, so these hides survive it.
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_113:
                        ObneroButtonControl_Vertical.Visible = false;
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = false;
                        break;

                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_W:
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                        break;
                }
            }

            // Description, CertificationLink and PerformanceDeclarationLink come from extension
            // methods on the product value.
            LoadObneroSmokeExtractionAndVentilationControl.Description = obneroSmokeExtractionAndVentilationProduct.Description();

            CertificationLink = obneroSmokeExtractionAndVentilationProduct.CertificationLink();
            PerformanceDeclarationLink = obneroSmokeExtractionAndVentilationProduct.PerformanceDeclarationLink();

            Reload();
        }

        /// <summary>
        /// Recomputes the tiles' family names, then sets each tile's Visible and Tooltip. The duct
        /// type setter, the product setter and SetObneroOrientation all call it, so one orientation
        /// click reloads twice.
        /// </summary>
        private void Reload()
        {
            // Family names are set before visibility, so tiles hidden below still carry lists for
            // the current state.
            SetFamilyNames();

            // When vertical is selected, Type3 starts hidden. The Polish branch and some product
            // cases below set Type3 again, so this stands only for the remaining cases.
            if (ObneroButtonControl_Vertical.Active == false)
            {
                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
            }

            // Orientation comes from Vertical.Active alone, without the visibility check the
            // ObneroOrientation getter makes. Vertical.Active true means the horizontal button
            // is the selected one.
            ObneroOrientation obneroOrientation = ObneroButtonControl_Vertical.Active ? ObneroOrientation.Horizontal : ObneroOrientation.Vertical;

            if (Translator?.GetLanguage() == Language.Polish)
            {
                // Without a manager the Polish path changes nothing, leaving the product setter's
                // visibility plus the Type3 rule above.
                if (ObneroSystemManager?.ObneroAccessoryManager != null)
                {
                    ObneroAccessoryManager obneroAccessoryManager = ObneroSystemManager.ObneroAccessoryManager;

                    // Each tile is hidden first and shown only if its list has at least one name.
                    // A null or empty list keeps the tile hidden with its old tooltip. Example:
                    // two names A and B give the tooltip "A\nB", one name per line.
                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = false;
                    // The same call, with the same arguments, that SetFamilyNames already made for
                    // this tile. It is repeated here to build the tooltip.
                    List<string> list_1 = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type1, obneroOrientation, Translator?.Language, true);
                    if (list_1 != null && list_1.Count > 0)
                    {
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = string.Join("\n", list_1);
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                    }

                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = false;
                    List<string> list_2 = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type2, obneroOrientation, Translator?.Language, true);
                    if (list_2 != null && list_2.Count > 0)
                    {
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = string.Join("\n", list_2);
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = true;
                    }

                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                    List<string> list_3 = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type3, obneroOrientation, Translator?.Language, true);
                    if (list_3 != null && list_3.Count > 0)
                    {
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Tooltip = string.Join("\n", list_3);
                        LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = true;
                    }
                }
            }
            else
            {
                // Non-Polish visibility depends only on the product and Vertical.Active. Products
                // with no case keep the visibility from the product setter and the Type3 rule
                // above.
                switch (obneroSmokeExtractionAndVentilationProduct)
                {
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_PSR:
                        {
                            // With horizontal selected only one tile shows. With vertical selected
                            // two tiles show, each with a fixed tooltip text.
                            if (ObneroButtonControl_Vertical.Active)
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "Deckendurchführung";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = false;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                            }
                            else
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "Wanddurchführung";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = "Wandanschluss Massivewand";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                            }

                            break;
                        }

                    // These four products share one rule: one tile when horizontal is selected,
                    // and all three when vertical is selected.
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_W:
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_WD:
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_XD:
                    case ObneroSmokeExtractionAndVentilationProduct.Deckendurchfuehrung_500_XT:
                        {
                            if (ObneroButtonControl_Vertical.Active)
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "Deckendurchführung";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = false;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                            }
                            else
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "Wanddurchführung";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = "Wanddurchführung Trennwand";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Tooltip = "Wandanschluss Massivewand";
                            }

                            break;
                        }

                    // This product always hides the vertical button and shows the horizontal one,
                    // so horizontal can still be chosen. While vertical stays selected, no tile is
                    // shown.
                    case ObneroSmokeExtractionAndVentilationProduct.Wanddurchfuehrung_500_W:
                        {
                            ObneroButtonControl_Vertical.Visible = false;
                            ObneroButtonControl_Horizontal.Visible = true;

                            if (ObneroButtonControl_Vertical.Active)
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "Wanddurchführung";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = true;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = "Wanddurchführung Trennwand";
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                            }
                            else
                            {
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Visible = false;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Visible = false;
                                LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Visible = false;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Fills each tile's FamilyNames from one of two sources. Reload calls it before setting
        /// visibility.
        /// </summary>
        private void SetFamilyNames()
        {
            ObneroOrientation obneroOrientation = ObneroButtonControl_Vertical.Active ? ObneroOrientation.Horizontal : ObneroOrientation.Vertical;

            if (Translator?.GetLanguage() == Language.Polish)
            {
                // Polish with a manager: each tile's list is fetched per type, and the return
                // skips the fallback below.
                if (ObneroSystemManager?.ObneroAccessoryManager != null)
                {
                    ObneroAccessoryManager obneroAccessoryManager = ObneroSystemManager.ObneroAccessoryManager;

                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.FamilyNames = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type1, obneroOrientation, Translator?.Language, true);
                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.FamilyNames = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type2, obneroOrientation, Translator?.Language, true);
                    LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.FamilyNames = obneroAccessoryManager.FamilyNames(obneroSmokeExtractionAndVentilationCategory, obneroSmokeExtractionAndVentilationProduct, obneroDuctType, ObneroSmokeExtractionAndVentilationType.Type3, obneroOrientation, Translator?.Language, true);

                    return;
                }
            }

            // Reached for any non-Polish language, a null Translator, or Polish without a manager.
            // One call yields all three lists in tile order, with no category involved.
            Query.FamilyNames(obneroSmokeExtractionAndVentilationProduct, obneroOrientation, obneroDuctType, out List<string> list_1, out List<string> list_2, out List<string> list_3);

            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.FamilyNames = list_1;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.FamilyNames = list_2;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.FamilyNames = list_3;
        }

        /// <summary>
        /// Undefined is ignored, leaving the buttons and tiles unchanged.
        /// </summary>
        private void SetObneroOrientation(ObneroOrientation obneroOrientation)
        {
            if (obneroOrientation == ObneroOrientation.Undefined)
            {
                return;
            }

            // Sets the two Active flags as opposites. Horizontal gives Horizontal.Active false and
            // Vertical.Active true, and Vertical gives the reverse.
            ObneroButtonControl_Horizontal.Active = obneroOrientation == ObneroOrientation.Horizontal ? false : true;
            ObneroButtonControl_Vertical.Active = obneroOrientation == ObneroOrientation.Horizontal ? true : false;

            // Re-applying the product first makes all three tiles and the vertical button visible
            // again, so hides made by an earlier reload for the other orientation do not stick.
            SetObneroSmokeExtractionAndVentilationProduct(obneroSmokeExtractionAndVentilationProduct);

            // Then copies the new orientation into the tiles and reloads again.
            SetObneroOrientation();
        }

        /// <summary>
        /// Clicking the already selected button re-runs the same steps and leaves the state as it
        /// was.
        /// </summary>
        private void ObneroButtonControl_Horizontal_Click(object sender, EventArgs e)
        {
            SetObneroOrientation(ObneroOrientation.Horizontal);
        }

        private void ObneroButtonControl_Vertical_Click(object sender, EventArgs e)
        {
            SetObneroOrientation(ObneroOrientation.Vertical);
        }

        /// <summary>
        /// The Translator is read only here for the child controls, so it must be set before the
        /// control loads. A later change does not re-translate them or reach their Translator
        /// properties.
        /// </summary>
        private void ObneroSmokeExtractionAndVentilationGroupControl_Load(object sender, EventArgs e)
        {
            Melbetia.Translator.Query.TranslateControl(Translator, LoadObneroSmokeExtractionAndVentilationControl);
            LoadObneroSmokeExtractionAndVentilationControl.Translator = Translator;

            Melbetia.Translator.Query.TranslateControl(Translator, LoadObneroSmokeExtractionAndVentilationSmallControl_Type1);
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Translator = Translator;

            Melbetia.Translator.Query.TranslateControl(Translator, LoadObneroSmokeExtractionAndVentilationSmallControl_Type2);
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Translator = Translator;

            Melbetia.Translator.Query.TranslateControl(Translator, LoadObneroSmokeExtractionAndVentilationSmallControl_Type3);
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Translator = Translator;

            // Events raised by the child controls before Load runs are not forwarded, because
            // these subscriptions start here.
            LoadObneroSmokeExtractionAndVentilationControl.UserActionRequested += UserControl_UserActionRequested;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.UserActionRequested += UserControl_UserActionRequested;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.UserActionRequested += UserControl_UserActionRequested;
            LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.UserActionRequested += UserControl_UserActionRequested;
        }

        /// <summary>
        /// Re-raises a child's request with this control as sender and the child's arguments
        /// unchanged. With no subscriber, nothing happens.
        /// </summary>
        private void UserControl_UserActionRequested(object sender, UserActionRequestedEventArgs e)
        {
            UserActionRequested?.Invoke(this, e);
        }

        /// <summary>
        /// Disposes the designer's component container, if one exists, before the base control
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays null unless InitializeComponent creates a container, so the null check in Dispose
        /// is needed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Line = new System.Windows.Forms.Label();
            this.Label_Type = new System.Windows.Forms.Label();
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3 = new Melbetia.Windows.Obnero.LoadObneroSmokeExtractionAndVentilationSmallControl();
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2 = new Melbetia.Windows.Obnero.LoadObneroSmokeExtractionAndVentilationSmallControl();
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1 = new Melbetia.Windows.Obnero.LoadObneroSmokeExtractionAndVentilationSmallControl();
            this.LoadObneroSmokeExtractionAndVentilationControl = new Melbetia.Windows.Obnero.LoadObneroSmokeExtractionAndVentilationControl();
            this.ObneroButtonControl_Horizontal = new Melbetia.Windows.Obnero.ObneroButtonControl();
            this.ObneroButtonControl_Vertical = new Melbetia.Windows.Obnero.ObneroButtonControl();
            this.SuspendLayout();
            // 
            // Label_Line
            // 
            this.Label_Line.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Label_Line.Location = new System.Drawing.Point(3, 388);
            this.Label_Line.Name = "Label_Line";
            this.Label_Line.Size = new System.Drawing.Size(565, 2);
            this.Label_Line.TabIndex = 6;
            // 
            // Label_Type
            // 
            this.Label_Type.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Type.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Bold);
            this.Label_Type.ForeColor = System.Drawing.Color.Gray;
            this.Label_Type.Location = new System.Drawing.Point(3, 316);
            this.Label_Type.Name = "Label_Type";
            this.Label_Type.Size = new System.Drawing.Size(565, 38);
            this.Label_Type.TabIndex = 9;
            this.Label_Type.Text = "PRZEJŚCIA PRZEZ PRZEGRODY";
            this.Label_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LoadObneroSmokeExtractionAndVentilationSmallControl_Type3
            // 
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (250)))), ((int) (((byte) (254)))));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Description = "TYP 3";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.FamilyNames = null;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Location = new System.Drawing.Point(383, 390);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Name = "LoadObneroSmokeExtractionAndVentilationSmallControl_Type3";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroOrientation = Melbetia.Core.Obnero.ObneroOrientation.Horizontal;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.ObneroSmokeExtractionAndVentilationType = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationType.Type3;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Size = new System.Drawing.Size(195, 150);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.TabIndex = 12;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Tooltip = "";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3.Translator = null;
            // 
            // LoadObneroSmokeExtractionAndVentilationSmallControl_Type2
            // 
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (250)))), ((int) (((byte) (254)))));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Description = "TYP 2";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.FamilyNames = null;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Location = new System.Drawing.Point(192, 390);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Name = "LoadObneroSmokeExtractionAndVentilationSmallControl_Type2";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroOrientation = Melbetia.Core.Obnero.ObneroOrientation.Horizontal;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.ObneroSmokeExtractionAndVentilationType = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationType.Type2;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Size = new System.Drawing.Size(195, 150);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.TabIndex = 11;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Tooltip = "";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2.Translator = null;
            // 
            // LoadObneroSmokeExtractionAndVentilationSmallControl_Type1
            // 
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (250)))), ((int) (((byte) (254)))));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Description = "TYP 1";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.FamilyNames = null;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Location = new System.Drawing.Point(0, 390);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Name = "LoadObneroSmokeExtractionAndVentilationSmallControl_Type1";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroOrientation = Melbetia.Core.Obnero.ObneroOrientation.Horizontal;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.ObneroSmokeExtractionAndVentilationType = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationType.Type1;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Size = new System.Drawing.Size(195, 150);
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.TabIndex = 10;
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Tooltip = "";
            this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1.Translator = null;
            // 
            // LoadObneroSmokeExtractionAndVentilationControl
            // 
            this.LoadObneroSmokeExtractionAndVentilationControl.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (250)))), ((int) (((byte) (254)))));
            this.LoadObneroSmokeExtractionAndVentilationControl.CertificationLink = null;
            this.LoadObneroSmokeExtractionAndVentilationControl.Description = "PROMATECT - 100X";
            this.LoadObneroSmokeExtractionAndVentilationControl.Font = new System.Drawing.Font("Segoe UI", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.LoadObneroSmokeExtractionAndVentilationControl.Location = new System.Drawing.Point(3, 12);
            this.LoadObneroSmokeExtractionAndVentilationControl.Name = "LoadObneroSmokeExtractionAndVentilationControl";
            this.LoadObneroSmokeExtractionAndVentilationControl.PerformanceDeclarationLink = null;
            this.LoadObneroSmokeExtractionAndVentilationControl.ObneroDuctType = Melbetia.Core.Obnero.ObneroDuctType.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationControl.ObneroSmokeExtractionAndVentilationCategory = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationCategory.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationControl.ObneroSmokeExtractionAndVentilationProduct = Melbetia.Core.Obnero.ObneroSmokeExtractionAndVentilationProduct.Undefined;
            this.LoadObneroSmokeExtractionAndVentilationControl.Size = new System.Drawing.Size(400, 245);
            this.LoadObneroSmokeExtractionAndVentilationControl.TabIndex = 8;
            this.LoadObneroSmokeExtractionAndVentilationControl.Translator = null;
            // 
            // ObneroButtonControl_Horizontal
            // 
            this.ObneroButtonControl_Horizontal.Active = true;
            this.ObneroButtonControl_Horizontal.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (72)))), ((int) (((byte) (162)))), ((int) (((byte) (230)))));
            this.ObneroButtonControl_Horizontal.BackColor_1 = System.Drawing.Color.FromArgb(((int) (((byte) (72)))), ((int) (((byte) (162)))), ((int) (((byte) (230)))));
            this.ObneroButtonControl_Horizontal.BackColor_2 = System.Drawing.Color.FromArgb(((int) (((byte) (34)))), ((int) (((byte) (36)))), ((int) (((byte) (105)))));
            this.ObneroButtonControl_Horizontal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ObneroButtonControl_Horizontal.Description = "Pozioma";
            this.ObneroButtonControl_Horizontal.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.ObneroButtonControl_Horizontal.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_Horizontal.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_Horizontal.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_Horizontal.Location = new System.Drawing.Point(8, 355);
            this.ObneroButtonControl_Horizontal.Name = "ObneroButtonControl_Horizontal";
            this.ObneroButtonControl_Horizontal.Size = new System.Drawing.Size(166, 33);
            this.ObneroButtonControl_Horizontal.TabIndex = 7;
            this.ObneroButtonControl_Horizontal.Click += new System.EventHandler(this.ObneroButtonControl_Horizontal_Click);
            // 
            // ObneroButtonControl_Vertical
            // 
            this.ObneroButtonControl_Vertical.Active = true;
            this.ObneroButtonControl_Vertical.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (72)))), ((int) (((byte) (162)))), ((int) (((byte) (230)))));
            this.ObneroButtonControl_Vertical.BackColor_1 = System.Drawing.Color.FromArgb(((int) (((byte) (72)))), ((int) (((byte) (162)))), ((int) (((byte) (230)))));
            this.ObneroButtonControl_Vertical.BackColor_2 = System.Drawing.Color.FromArgb(((int) (((byte) (34)))), ((int) (((byte) (36)))), ((int) (((byte) (105)))));
            this.ObneroButtonControl_Vertical.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ObneroButtonControl_Vertical.Description = "Pionowa";
            this.ObneroButtonControl_Vertical.Font = new System.Drawing.Font("Segoe UI", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
            this.ObneroButtonControl_Vertical.FontColor_1 = System.Drawing.Color.White;
            this.ObneroButtonControl_Vertical.FontColor_2 = System.Drawing.Color.White;
            this.ObneroButtonControl_Vertical.ForeColor = System.Drawing.Color.White;
            this.ObneroButtonControl_Vertical.Location = new System.Drawing.Point(180, 355);
            this.ObneroButtonControl_Vertical.Name = "ObneroButtonControl_Vertical";
            this.ObneroButtonControl_Vertical.Size = new System.Drawing.Size(166, 33);
            this.ObneroButtonControl_Vertical.TabIndex = 5;
            this.ObneroButtonControl_Vertical.Click += new System.EventHandler(this.ObneroButtonControl_Vertical_Click);
            // 
            // ObneroSmokeExtractionAndVentilationGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (250)))), ((int) (((byte) (254)))));
            this.Controls.Add(this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type3);
            this.Controls.Add(this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type2);
            this.Controls.Add(this.LoadObneroSmokeExtractionAndVentilationSmallControl_Type1);
            this.Controls.Add(this.Label_Type);
            this.Controls.Add(this.LoadObneroSmokeExtractionAndVentilationControl);
            this.Controls.Add(this.ObneroButtonControl_Horizontal);
            this.Controls.Add(this.Label_Line);
            this.Controls.Add(this.ObneroButtonControl_Vertical);
            this.Font = new System.Drawing.Font("Segoe UI", 7.8F);
            this.Name = "ObneroSmokeExtractionAndVentilationGroupControl";
            this.Size = new System.Drawing.Size(585, 600);
            this.Load += new System.EventHandler(this.ObneroSmokeExtractionAndVentilationGroupControl_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
