/*
 * Materials and named pipe, cable and conduit systems that a system penetration can take, each
 * with a Description label. Most labels repeat the member name exactly. Where a label needs a
 * space, dash, plus sign or comma, the member name uses an underscore or the word And instead.
 * Values are implicit and follow declaration order from 0, so new members belong at the end to
 * keep earlier numbers unchanged.
 */
using System.ComponentModel;

namespace Melbetia.Core.Obnero
{
    [Description("Obnero System Compartmentation Type")]
    public enum ObneroSystemPenetrationMaterial
    {
        /// <summary>
        /// Undefined holds value 0 and is the default. It is a separate value from NONE further
        /// down, so a check for one does not catch the other.
        /// </summary>
        [Description("Nieokreślony")]
        Undefined,

        [Description("BundleHencoRIXc")]
        BundleHencoRIXc,

        [Description("BundleHencoStandard")]
        BundleHencoStandard,

        [Description("BundleOfFlexibleConduitsWithWithoutCables")]
        BundleOfFlexibleConduitsWithWithoutCables,

        [Description("CableBundle")]
        CableBundle,

        [Description("CableLadder")]
        CableLadder,

        [Description("CableTray")]
        CableTray,

        [Description("ConduitWithWithoutCables")]
        ConduitWithWithoutCables,

        [Description("Copper")]
        Copper,

        [Description("Dykasono")]
        Dykasono,

        [Description("ElectricCable")]
        ElectricCable,

        [Description("ElectricCableUnsheathed")]
        ElectricCableUnsheathed,

        [Description("FriatecdBlue")]
        FriatecdBlue,

        [Description("FriatecFriaphon")]
        FriatecFriaphon,

        [Description("GeberitMePla")]
        GeberitMePla,

        [Description("GeberitSilentdB20")]
        GeberitSilentdB20,

        [Description("GeberitSilentPP")]
        GeberitSilentPP,

        [Description("GirpiFriaphon")]
        GirpiFriaphon,

        [Description("GirpiHTAE")]
        GirpiHTAE,

        [Description("HencoRixc")]
        HencoRixc,

        [Description("HencoStandard")]
        HencoStandard,

        [Description("KeKelitPhonexAS")]
        KeKelitPhonexAS,

        [Description("KelitHITK06")]
        KelitHITK06,

        [Description("KelitKelox")]
        KelitKelox,

        [Description("KelitKetrixTri01")]
        KelitKetrixTri01,

        [Description("MarleySilent")]
        MarleySilent,

        [Description("NicolldBlue")]
        NicolldBlue,

        /// <summary>
        /// NONE is an ordinary member with its own nonzero value, not the enum default; code that
        /// treats it as absence must test for it explicitly.
        /// </summary>
        [Description("NONE")]
        NONE,

        [Description("PE")]
        PE,

        [Description("PeHdAbsSanPvc")]
        PeHdAbsSanPvc,

        [Description("PipelifeMaster3")]
        PipelifeMaster3,

        [Description("PoloplastPoloecoPlusPremium")]
        PoloplastPoloecoPlusPremium,

        [Description("PoloplastPoloecoPlusPremium10")]
        PoloplastPoloecoPlusPremium10,

        [Description("PoloplastPolokal3s")]
        PoloplastPolokal3s,

        [Description("PoloplastPolokalNG")]
        PoloplastPolokalNG,

        [Description("PoloplastPolokalXS")]
        PoloplastPolokalXS,

        [Description("PP")]
        PP,

        [Description("PPHPPR")]
        PPHPPR,

        /// <summary>
        /// The label joins the two materials with a dash, which an identifier cannot hold, so the
        /// name uses an underscore.
        /// </summary>
        [Description("PVCU-PVCC")]
        PVCU_PVCC,

        [Description("RehauRaupianoplus")]
        RehauRaupianoplus,

        [Description("RehauRautitanstabil")]
        RehauRautitanstabil,

        [Description("Steel")]
        Steel,

        /// <summary>
        /// Underscores in the member name mark the dashes between the product variants listed in
        /// the label.
        /// </summary>
        [Description("SteelTypeViegaSanpressXL-Inox-InoxG-InoxXL")]
        SteelTypeViegaSanpressXL_Inox_InoxG_InoxXL,

        [Description("UponorMLC")]
        UponorMLC,

        [Description("UponorUNI")]
        UponorUNI,

        [Description("ViegaRaxofixSanfixFosta")]
        ViegaRaxofixSanfixFosta,

        [Description("WavinAS")]
        WavinAS,

        [Description("WavinSiTech")]
        WavinSiTech,

        [Description("DykaStil")]
        DykaStil,

        [Description("Uponor")]
        Uponor,

        /// <summary>
        /// Member and label are all lower case here, unlike most neighbours; a case-sensitive parse
        /// must use this exact spelling.
        /// </summary>
        [Description("rehaurautitanflex")]
        rehaurautitanflex,

        [Description("ViegaSanfix")]
        ViegaSanfix,
        
        [Description("UponorAquaPipenatural")]
        UponorAquaPipenatural,

        [Description("rehaurauthermfw")]
        rehaurauthermfw,
        
        [Description("KelitKetrix")]
        KelitKetrix,
        
        [Description("uponorradi")]
        uponorradi,
        
        [Description("PipelifeRadopress")]
        PipelifeRadopress,

        [Description("GeberitPushFit")]
        GeberitPushFit,

        [Description("RothAluLaserplus")]
        RothAluLaserplus,

        [Description("UponorMLCWhite")]
        UponorMLCWhite,

        [Description("ViegaRaxinox")]
        ViegaRaxinox,

        [Description("UponorMLCRed")]
        UponorMLCRed,

        [Description("GeberitSilentPro")]
        GeberitSilentPro,

        /// <summary>
        /// From here the labels contain spaces and dashes, as in "Bundle PVC-U" for Bundle_PVC_U,
        /// so label and member name no longer match character for character.
        /// </summary>
        [Description("Bundle PVC-U")]
        Bundle_PVC_U,

        [Description("Bundle PP-H")]
        Bundle_PP_H,

        [Description("Bundle PE")]
        Bundle_PE,

        /// <summary>
        /// The comma and dashes become underscores and " and " becomes _And_, giving
        /// Bundle_PE_PP_H_And_PVC_U.
        /// </summary>
        [Description("Bundle PE,PP-H and PVC-U")]
        Bundle_PE_PP_H_And_PVC_U,

        [Description("PehdLdpeAbsAsaPexAndPb")]
        PehdLdpeAbsAsaPexAndPb,

        [Description("PoloplastPolokalNGVakuum")]
        PoloplastPolokalNGVakuum,

        [Description("RehauRaupianoLight")]
        RehauRaupianoLight,

        [Description("PvcuPvc")]
        PvcuPvc,

        [Description("StainlessSteel")]
        StainlessSteel,

        [Description("FusiothermStabiCompositePipe")]
        FusiothermStabiCompositePipe,

        [Description("SkolandB")]
        SkolandB,

        [Description("BeveragehosePythonline")]
        BeveragehosePythonline,

        [Description("Coaxialcable")]
        Coaxialcable,

        [Description("Opticalfibreline")]
        Opticalfibreline,

        [Description("AeroquipGH793UpTo381mm")]
        AeroquipGH793UpTo381mm,

        [Description("BundlePLTTracpipe")]
        BundlePLTTracpipe,

        [Description("PLTTracpipe")]
        PLTTracpipe,

        [Description("TrayPLTTracpipe")]
        TrayPLTTracpipe,

        /// <summary>
        /// The plus sign becomes And and the space an underscore, so "RoluxPPRGA+PP VLT" maps to
        /// RoluxPPRGAAndPP_VLT.
        /// </summary>
        [Description("RoluxPPRGA+PP VLT")]
        RoluxPPRGAAndPP_VLT,

        [Description("UbifitconcentricPPtl-KS80-125withclamp")]
        UbifitconcentricPPtl_KS80_125withclamp,

        [Description("PPtlRGA+PP VLT")]
        PPtlRGAAndPP_VLT,

        [Description("SafePP")]
        SafePP,

        /// <summary>
        /// This is the last member and so has the highest value; appending after it leaves every
        /// existing number unchanged.
        /// </summary>
        [Description("UbiFitconcentricPPtl-KS60-100")]
        UbiFitconcentricPPtl_KS60_100,
    }
}
