namespace Melbetia.Windows
{
    /// <summary>
    /// An action a screen asks the host side to carry out; the handler tells actions apart by type.
    /// </summary>
    public interface IUserAction
    {
    }
}
