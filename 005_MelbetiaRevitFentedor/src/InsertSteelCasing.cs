/*
 * Steel casing command: it reuses the shared casing flow and only makes the form offer steel
 * construction casing systems.
 */
using Autodesk.Revit.Attributes;
using Melbetia.Core.Fentedor;

namespace Melbetia.Revit.Fentedor
{
    /// <summary>
    /// Casing of steel columns and beams.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class InsertSteelCasing : InsertCasingCommand
    {
        protected override FentedorSystemType FentedorSystemType => FentedorSystemType.SteelConstructionCasing;
    }
}
