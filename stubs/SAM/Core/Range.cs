// Stand-in for SAM.Core.Range<T> (SAM, which no registry serves): the smallest and largest of a set of values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SAM.Core
{
    public class Range<T> where T : IComparable<T>
    {
        public Range(IEnumerable<T> values)
        {
            Min = values.Min();
            Max = values.Max();
        }

        public T Min { get; }

        public T Max { get; }
    }
}
