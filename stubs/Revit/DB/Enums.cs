// Stand-in for the Revit API enums (Autodesk.Revit.DB.BuiltInCategory, BuiltInParameter, BuiltInParameterGroup and
// Structure.StructuralType): the members the project uses. Framing and columns keep the numbers the code tests.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        OST_StructuralColumns = -2001330,
        OST_StructuralFraming = -2001320,
        /// <summary>
        /// From here each member is numbered in sequence after walls, so the values do not match
        /// Revit's own; walls are -2000011 in Revit.
        /// </summary>
        OST_Walls = -2000100,
        OST_Floors,
        OST_Ceilings,
        OST_Roofs,
        OST_Windows,
        OST_GenericModel,
        OST_Materials,
        OST_StructuralStiffener,
        OST_DuctCurves,
        OST_DuctFitting,
        OST_DuctAccessory,
        OST_DuctSystem,
        OST_DuctInsulations,
        OST_PipeCurves,
        OST_PipeFitting,
        OST_PipingSystem,
        OST_PipeInsulations,
        OST_Conduit,
        OST_CableTray,
        OST_Levels,
        OST_RvtLinks,
        INVALID = -1
    }

    public enum BuiltInParameter
    {
        ALL_MODEL_INSTANCE_COMMENTS = -1001000,
        ALL_MODEL_MANUFACTURER,
        ALL_MODEL_TYPE_NAME,
        ALL_MODEL_URL,
        CURVE_ELEM_LENGTH,
        CURVE_SURFACE_AREA,
        FAMILY_BASE_LEVEL_PARAM,
        FAMILY_BASE_LEVEL_OFFSET_PARAM,
        FAMILY_TOP_LEVEL_PARAM,
        FAMILY_TOP_LEVEL_OFFSET_PARAM,
        SCHEDULE_BASE_LEVEL_PARAM,
        SCHEDULE_BASE_LEVEL_OFFSET_PARAM,
        FRAME_ROTATION_ANGLE,
        HOST_AREA_COMPUTED,
        RBS_CONDUIT_INNER_DIAM_PARAM,
        RBS_CONDUIT_OUTER_DIAM_PARAM,
        RBS_CURVE_HEIGHT_PARAM,
        RBS_CURVE_WIDTH_PARAM,
        RBS_CURVE_DIAMETER_PARAM,
        RBS_PIPE_INNER_DIAM_PARAM,
        RBS_PIPE_OUTER_DIAMETER,
        INVALID = -1
    }

    public enum BuiltInParameterGroup
    {
        PG_ANALYSIS_RESULTS = -5000100,
        PG_DATA,
        PG_IDENTITY_DATA,
        PG_CONSTRUCTION,
        PG_GEOMETRY,
        PG_MATERIALS,
        PG_TEXT,
        PG_FIRE_PROTECTION,
        INVALID = -1
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural,
        Beam,
        Brace,
        Column,
        Footing,
        UnknownFraming
    }
}
