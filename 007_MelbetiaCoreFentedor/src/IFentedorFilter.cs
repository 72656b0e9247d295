namespace Melbetia.Core.Fentedor
{
    /// <summary>
    /// A filter over Fentedor systems; the catalogue queries and the manager take it.
    /// </summary>
    public interface IFentedorFilter : IMelbetiaFilter<FentedorSystem>
    {
    }
}
