/*
 * Shows two product group controls side by side, driven by a category combo and one variant combo
 * per side, and it sets each group's product, category and duct type from what those combos show.
 * Every path branches on the translator's language: German gets its own lists of product names,
 * and any other language, or a null translator, takes the Polish path. On load the control
 * translates and decorates both groups, then runs SetVisibility, LoadData and SetVisibility again,
 * and only after that forwards the groups' UserActionRequested events. Each later combo change
 * re-runs SetVisibility. That method rebuilds the item lists with its own handlers detached and
 * hides the controls in a cascade: no category, then no variant, then the right side for one
 * category per language.
 */
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using Melbetia.Windows.Obnero.Properties;
using SAM.Core;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Melbetia.Windows.Obnero
{
    public partial class ObneroSmokeExtractionAndVentilationControl : UserControl
    {
        /// <summary>
        /// Raised with this control as sender but with the group control's own event args passed
        /// through unchanged, so listeners never see which group fired.
        /// </summary>
        public event UserActionRequestedEventHandler UserActionRequested;

        /// <summary>
        /// Used both for item texts and for choosing the German or Polish branch in LoadData and
        /// SetVisibility.
        /// </summary>
        public Translator.Translator Translator { get; set; }

        /// <summary>
        /// The group controls are created inside InitializeComponent, and the designer code sets
        /// their Translator to null there. So the translator and system manager must be passed to
        /// them after InitializeComponent, as done below, or they would be overwritten.
        /// </summary>
        public ObneroSmokeExtractionAndVentilationControl(Translator.Translator translator, ObneroSystemManager obneroSystemManager)
        {
            Translator = translator;

            InitializeComponent();

            ObneroSmokeExtractionAndVentilationGroupControl_Left.Translator = Translator;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSystemManager = obneroSystemManager;

            ObneroSmokeExtractionAndVentilationGroupControl_Right.Translator = Translator;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSystemManager = obneroSystemManager;
        }

        /// <summary>
        /// Subscribed to both groups only at the end of the Load handler, so nothing is forwarded
        /// while the combos are being filled.
        /// </summary>
        private void ObneroSmokeExtractionAndVentilationGroupControl_UserActionRequested(object sender, UserActionRequestedEventArgs e)
        {
            UserActionRequested?.Invoke(this, e);
        }

        #region Events

        /// <summary>
        /// Any category change re-runs the whole language branch, which also rebuilds both variant
        /// lists because their content depends on the category.
        /// </summary>
        private void ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisibility();
        }

        /// <summary>
        /// Changing a variant re-reads that side's duct type or product and re-evaluates which
        /// group is shown.
        /// </summary>
        private void ComboBox_ObneroDuctType_Left_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisibility();
        }

        /// <summary>
        /// Same as the left variant handler; SetVisibility treats both sides in one pass.
        /// </summary>
        private void ComboBox_ObneroDuctType_Right_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisibility();
        }

        #endregion

        /// <summary>
        /// The order matters. The first SetVisibility fills the combo lists, so the Text values
        /// that LoadData assigns can match existing items in these DropDownList combos. Those
        /// assignments run with the handlers attached and can re-enter SetVisibility. The explicit
        /// second SetVisibility then recomputes visibility and group state from the final
        /// selections.
        /// </summary>
        private void ObneroFireStoppingSystemControl_Load(object sender, EventArgs e)
        {
            Melbetia.Translator.Query.TranslateControl(Translator, ObneroSmokeExtractionAndVentilationGroupControl_Left);
            Melbetia.Translator.Query.TranslateControl(Translator, ObneroSmokeExtractionAndVentilationGroupControl_Right);

            // The website images are fetched through the translator with a resource key and a
            // default image from Resources; both groups get the same pair.
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Website1 = Melbetia.Translator.Query.Image(Translator, Resources.ResourceManager, "Resources.Image.Website", Resources.Sprawdz_na_stronie_nienieskie_krawedzie);
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Website2 = Melbetia.Translator.Query.Image(Translator, Resources.ResourceManager, "Resources.Image.Website_Highlight", Resources.sprawdz_na_stronie_wypełnienie);

            ObneroSmokeExtractionAndVentilationGroupControl_Right.Image_Website1 = Melbetia.Translator.Query.Image(Translator, Resources.ResourceManager, "Resources.Image.Website", Resources.Sprawdz_na_stronie_nienieskie_krawedzie);
            ObneroSmokeExtractionAndVentilationGroupControl_Right.Image_Website2 = Melbetia.Translator.Query.Image(Translator, Resources.ResourceManager, "Resources.Image.Website_Highlight", Resources.sprawdz_na_stronie_wypełnienie);

            // Only the left product image goes through the translator lookup. The left group gets
            // three type images, while the right group gets its product image and a single type
            // image straight from Resources.
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Product = Melbetia.Translator.Query.Image(Translator, Resources.ResourceManager, "Resources.Image.Product", Resources.promaduct_500);
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Type1 = Resources.Promaduct_500_Typ_1;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Type2 = Resources.Promaduct_500_Typ_2;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Image_Type3 = Resources.Promaduct_500_Typ_3;

            ObneroSmokeExtractionAndVentilationGroupControl_Right.Image_Product = Resources.promaduct_e600s;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.Image_Type1 = Resources.Promaduct_E600S_Typ_1;

            SetVisibility();

            LoadData();

            SetVisibility();

            // Subscribing here, after the combos hold their starting state, keeps setup from
            // reaching UserActionRequested listeners.
            ObneroSmokeExtractionAndVentilationGroupControl_Left.UserActionRequested += ObneroSmokeExtractionAndVentilationGroupControl_UserActionRequested;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.UserActionRequested += ObneroSmokeExtractionAndVentilationGroupControl_UserActionRequested;
        }

        /// <summary>
        /// A null Translator makes the comparison false, so it selects the Polish branch.
        /// </summary>
        private void LoadData()
        {
            if(Translator?.GetLanguage() == Language.German)
            {
                LoadData_German();
            }
            else
            {
                LoadData_Polish();
            }
        }

        /// <summary>
        /// Called from Load and from every combo handler, so both branches must leave the handlers
        /// attached when they finish.
        /// </summary>
        private void SetVisibility()
        {
            if(Translator?.GetLanguage() == Language.German)
            {
                SetVisibility_German();
            }
            else
            {
                SetVisibility_Polish();
            }
        }

        /// <summary>
        /// In the Polish path the products are fixed per side, and only category and duct type vary
        /// afterwards.
        /// </summary>
        private void LoadData_Polish()
        {
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationProduct = ObneroSmokeExtractionAndVentilationProduct.Promaduct500;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationProduct = ObneroSmokeExtractionAndVentilationProduct.PromaductE600S;

            // The category defaults to smoke extraction only when nothing is selected yet; an
            // existing choice is kept.
            string text = ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem?.ToString();
            if (string.IsNullOrWhiteSpace(text))
            {
                ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text = Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction);
            }

            // Both sides are reset to the non-fire-rated variant whatever was chosen before,
            // because LoadData runs only from Load.
            ComboBox_ObneroDuctType_Left.Text = Translator.TranslateEnum(ObneroDuctType.NonFireRated, ObneroDuctType.NonFireRated.Description());
            ComboBox_ObneroDuctType_Right.Text = Translator.TranslateEnum(ObneroDuctType.NonFireRated, ObneroDuctType.NonFireRated.Description());
        }

        /// <summary>
        /// Rebuilds the lists from scratch and restores each previous selection by its text.
        /// Items.Clear leaves the combo with no selection, so a text that is missing from the new
        /// list stays unselected. For example, a left Type_I choice under ventilation is lost when
        /// the category becomes smoke extraction, and the left group is then hidden below.
        /// </summary>
        private void SetVisibility_Polish()
        {
            string text = null;

            // Clear and SelectedItem raise SelectedIndexChanged, which would call SetVisibility
            // again from inside itself, so the handlers stay detached until the end of the method.
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedIndexChanged -= ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Left.SelectedIndexChanged -= ComboBox_ObneroDuctType_Left_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Right.SelectedIndexChanged -= ComboBox_ObneroDuctType_Right_SelectedIndexChanged;

            text = ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem?.ToString();
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Clear();
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Add(Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.Ventilation));
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Add(Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction));
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem = text;

            ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory = default;
            // The category is read back from the displayed text through the translator. The
            // returned flag is not checked, so the out value is used as is when the text is empty.
            Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text, out obneroSmokeExtractionAndVentilationCategory);

            text = ComboBox_ObneroDuctType_Left.SelectedItem?.ToString();
            ComboBox_ObneroDuctType_Left.Items.Clear();
            ComboBox_ObneroDuctType_Left.Items.Add(Translator.TranslateEnum(ObneroDuctType.NonFireRated, ObneroDuctType.NonFireRated.Description()));
            ComboBox_ObneroDuctType_Left.Items.Add(Translator.TranslateEnum(ObneroDuctType.FireRated, ObneroDuctType.FireRated.Description()));
            // Only ventilation offers Type_I and Type_II, and only on the left; the right list
            // always holds exactly the two fire-rating entries.
            if (obneroSmokeExtractionAndVentilationCategory == ObneroSmokeExtractionAndVentilationCategory.Ventilation)
            {
                ComboBox_ObneroDuctType_Left.Items.Add(Translator.TranslateEnum(ObneroDuctType.Type_I, ObneroDuctType.Type_I.Description()));
                ComboBox_ObneroDuctType_Left.Items.Add(Translator.TranslateEnum(ObneroDuctType.Type_II, ObneroDuctType.Type_II.Description()));
            }
            ComboBox_ObneroDuctType_Left.SelectedItem = text;

            text = ComboBox_ObneroDuctType_Right.SelectedItem?.ToString();
            ComboBox_ObneroDuctType_Right.Items.Clear();
            ComboBox_ObneroDuctType_Right.Items.Add(Translator.TranslateEnum(ObneroDuctType.NonFireRated, ObneroDuctType.NonFireRated.Description()));
            ComboBox_ObneroDuctType_Right.Items.Add(Translator.TranslateEnum(ObneroDuctType.FireRated, ObneroDuctType.FireRated.Description()));
            ComboBox_ObneroDuctType_Right.SelectedItem = text;

            // Visibility starts fully on each pass and is then narrowed, so controls hidden on an
            // earlier pass reappear once their condition clears.
            ComboBox_ObneroDuctType_Left.Visible = true;
            ComboBox_ObneroDuctType_Right.Visible = true;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = true;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = true;

            // With no category, both variant texts are blanked. The checks that follow therefore
            // also see empty variants and keep both groups hidden.
            if (string.IsNullOrWhiteSpace(ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text))
            {
                ComboBox_ObneroDuctType_Left.Text = string.Empty;
                ComboBox_ObneroDuctType_Left.Visible = false;
                ComboBox_ObneroDuctType_Right.Text = string.Empty;
                ComboBox_ObneroDuctType_Right.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            if (string.IsNullOrWhiteSpace(ComboBox_ObneroDuctType_Left.Text))
            {
                ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = false;
            }

            if (string.IsNullOrWhiteSpace(ComboBox_ObneroDuctType_Right.Text))
            {
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            // In the Polish path ventilation shows the left side only, and its variant text is
            // cleared so that the right duct type parses from an empty string below.
            if (obneroSmokeExtractionAndVentilationCategory == ObneroSmokeExtractionAndVentilationCategory.Ventilation)
            {
                ComboBox_ObneroDuctType_Right.Text = string.Empty;
                ComboBox_ObneroDuctType_Right.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            // The white separator is shown only when there is a right group to separate, and the
            // right label follows its combo.
            Panel_Split.Visible = ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible;
            Label_SelectObneroDuctType_Right.Visible = ComboBox_ObneroDuctType_Right.Visible;

            // Both groups receive the category even when they are hidden.
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;

            // The duct type is first matched against translated names. If that fails, the raw text
            // is parsed as an enum name through SAM.Core, which covers an empty text after the
            // right side is cleared.
            ObneroDuctType obneroDuctType = ObneroDuctType.Undefined;
            if (!Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_ObneroDuctType_Left.Text, out obneroDuctType))
            {
                obneroDuctType = SAM.Core.Query.Enum<ObneroDuctType>(ComboBox_ObneroDuctType_Left.Text);
            }
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroDuctType = obneroDuctType;

            // The same variable is reused for the right side; TryGetEnum assigns it again before
            // the fallback is considered.
            if (!Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_ObneroDuctType_Right.Text, out obneroDuctType))
            {
                obneroDuctType = SAM.Core.Query.Enum<ObneroDuctType>(ComboBox_ObneroDuctType_Right.Text);
            }
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroDuctType = obneroDuctType;

            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedIndexChanged += ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Left.SelectedIndexChanged += ComboBox_ObneroDuctType_Left_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Right.SelectedIndexChanged += ComboBox_ObneroDuctType_Right_SelectedIndexChanged;
        }

        /// <summary>
        /// Unlike the Polish path, no product is set here; in German the products follow from the
        /// variant selection inside SetVisibility_German.
        /// </summary>
        private void LoadData_German()
        {
            string text = ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem?.ToString();
            if (string.IsNullOrWhiteSpace(text))
            {
                ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text = Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction);
            }

            // The variant combos hold product display names in German, so the default is a product
            // name rather than a duct type. The left list contains this name only under smoke
            // extraction.
            ComboBox_ObneroDuctType_Left.Text = ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_II.DisplayName();
            ComboBox_ObneroDuctType_Right.Text = ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_II.DisplayName();
        }

        /// <summary>
        /// Mirrors SetVisibility_Polish with the same handler detaching and visibility cascade.
        /// Here, though, the variants are products, each side's product is derived from its
        /// selection, and smoke extraction, not ventilation, hides the right side.
        /// </summary>
        private void SetVisibility_German()
        {
            string text = null;

            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedIndexChanged -= ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Left.SelectedIndexChanged -= ComboBox_ObneroDuctType_Left_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Right.SelectedIndexChanged -= ComboBox_ObneroDuctType_Right_SelectedIndexChanged;

            text = ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem?.ToString();
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Clear();
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Add(Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.Ventilation));
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.Items.Add(Translator.TranslateEnum(ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction));
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedItem = text;

            ObneroSmokeExtractionAndVentilationCategory obneroSmokeExtractionAndVentilationCategory = default;
            Melbetia.Translator.Query.TryGetEnum(Translator, ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text, out obneroSmokeExtractionAndVentilationCategory);

            text = ComboBox_ObneroDuctType_Left.SelectedItem?.ToString();
            ComboBox_ObneroDuctType_Left.Items.Clear();

            // A category other than these two adds no items, so the left list stays empty and the
            // fallback below is skipped.
            switch (obneroSmokeExtractionAndVentilationCategory)
            {
                case ObneroSmokeExtractionAndVentilationCategory.Ventilation:
                    ComboBox_ObneroDuctType_Left.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_ERS_M.DisplayName());
                    ComboBox_ObneroDuctType_Left.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_O.DisplayName());
                    ComboBox_ObneroDuctType_Left.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_ERS_O.DisplayName());
                    ComboBox_ObneroDuctType_Left.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_EF_RS_O.DisplayName());
                    break;
                case ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction:
                    ComboBox_ObneroDuctType_Left.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_II.DisplayName());
                    break;
            }
            
            ComboBox_ObneroDuctType_Left.SelectedItem = text;
            // When the previous choice is not in the new list, a default is picked: FRS_II if
            // present, otherwise FRS_O. For example, a ventilation list holds FRS_O but not
            // FRS_II, so FRS_O is selected, while smoke extraction selects FRS_II.
            if (ComboBox_ObneroDuctType_Left.SelectedItem == null && ComboBox_ObneroDuctType_Left.Items.Count != 0)
            {
                if (ComboBox_ObneroDuctType_Left.Items.Contains(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_II.DisplayName()))
                {
                    ComboBox_ObneroDuctType_Left.SelectedItem = ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_II.DisplayName();
                }
                else if(ComboBox_ObneroDuctType_Left.Items.Contains(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_O.DisplayName()))
                {
                    ComboBox_ObneroDuctType_Left.SelectedItem = ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_FRS_O.DisplayName();
                }
            }

            // The left product is resolved from the current selection text together with the
            // translator; with no selection a null text is passed.
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationProduct = Query.ObneroSmokeExtractionAndVentilationProduct(ComboBox_ObneroDuctType_Left.SelectedItem?.ToString(), Translator);

            text = ComboBox_ObneroDuctType_Right.SelectedItem?.ToString();
            ComboBox_ObneroDuctType_Right.Items.Clear();
            // The right list always holds just NRS, so the fallback selects it whenever the
            // earlier text does not match.
            ComboBox_ObneroDuctType_Right.Items.Add(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_NRS.DisplayName());
            ComboBox_ObneroDuctType_Right.SelectedItem = text;
            if (ComboBox_ObneroDuctType_Right.SelectedItem == null && ComboBox_ObneroDuctType_Right.Items.Count != 0)
            {
                if (ComboBox_ObneroDuctType_Right.Items.Contains(ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_NRS.DisplayName()))
                {
                    ComboBox_ObneroDuctType_Right.SelectedItem = ObneroSmokeExtractionAndVentilationProduct.Promatwork_WES_NRS.DisplayName();
                }
            }

            // The product is resolved from text, the right selection captured before the list was
            // rebuilt, not from the SelectedItem just set by the fallback.
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationProduct = Query.ObneroSmokeExtractionAndVentilationProduct(text, Translator);

            ComboBox_ObneroDuctType_Left.Visible = true;
            ComboBox_ObneroDuctType_Right.Visible = true;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = true;
            ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = true;

            if (string.IsNullOrWhiteSpace(ComboBox_ObneroSmokeExtractionAndVentilationCategory.Text))
            {
                ComboBox_ObneroDuctType_Left.Text = string.Empty;
                ComboBox_ObneroDuctType_Left.Visible = false;
                ComboBox_ObneroDuctType_Right.Text = string.Empty;
                ComboBox_ObneroDuctType_Right.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            if (string.IsNullOrWhiteSpace(ComboBox_ObneroDuctType_Left.Text))
            {
                ObneroSmokeExtractionAndVentilationGroupControl_Left.Visible = false;
            }

            if (string.IsNullOrWhiteSpace(ComboBox_ObneroDuctType_Right.Text))
            {
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            // Smoke extraction shows only the left side here, so the right group and separator
            // appear only for ventilation.
            if (obneroSmokeExtractionAndVentilationCategory == ObneroSmokeExtractionAndVentilationCategory.SmokeExtraction)
            {
                ComboBox_ObneroDuctType_Right.Text = string.Empty;
                ComboBox_ObneroDuctType_Right.Visible = false;
                ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible = false;
            }

            Panel_Split.Visible = ObneroSmokeExtractionAndVentilationGroupControl_Right.Visible;
            Label_SelectObneroDuctType_Right.Visible = ComboBox_ObneroDuctType_Right.Visible;

            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroSmokeExtractionAndVentilationCategory = obneroSmokeExtractionAndVentilationCategory;

            // German variant texts are parsed directly as enum names through SAM.Core, with no
            // translator lookup first, unlike the Polish path.
            ObneroSmokeExtractionAndVentilationGroupControl_Left.ObneroDuctType = SAM.Core.Query.Enum<ObneroDuctType>(ComboBox_ObneroDuctType_Left.Text);
            ObneroSmokeExtractionAndVentilationGroupControl_Right.ObneroDuctType = SAM.Core.Query.Enum<ObneroDuctType>(ComboBox_ObneroDuctType_Right.Text);

            // The handlers are reattached last so that later user changes trigger SetVisibility
            // again.
            ComboBox_ObneroSmokeExtractionAndVentilationCategory.SelectedIndexChanged += ComboBox_ObneroSmokeExtractionAndVentilationCategory_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Left.SelectedIndexChanged += ComboBox_ObneroDuctType_Left_SelectedIndexChanged;
            ComboBox_ObneroDuctType_Right.SelectedIndexChanged += ComboBox_ObneroDuctType_Right_SelectedIndexChanged;
        }
    }
}
