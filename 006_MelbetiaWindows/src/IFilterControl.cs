/*
 * A contract for a named filter input that raises change events, reports whether it has a value,
 * and can copy itself.
 */
using System;

namespace Melbetia.Windows
{
    public interface IFilterControl
    {
        string Name { get; }
        event EventHandler ValueChanged;
        bool Visible { get; set; }
        bool HasValue { get; }
        IFilterControl Copy();
    }
}
