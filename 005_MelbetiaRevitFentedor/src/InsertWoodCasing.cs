using Autodesk.Revit.Attributes;
using Melbetia.Core.Fentedor;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Casing of wooden columns and beams.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class InsertWoodCasing : InsertCasingCommand
    {
        protected override FentedorSystemType FentedorSystemType => FentedorSystemType.WoodCasing;
    }
}
