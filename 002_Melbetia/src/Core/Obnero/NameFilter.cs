/*
 * Matches ObneroSystem objects by their name using text equality; any system kind qualifies, not
 * only fire-stopping ones.
 */
using SAM.Core;

namespace Melbetia.Core.Obnero
{
    public class NameFilter : MelbetiaTextFilter<ObneroSystem>, IObneroFilter
    {
        /// <summary>
        /// Both constructors set this to Equals and nothing else in the class assigns it.
        /// </summary>
        private TextComparisonType textComparisonType;

        public override TextComparisonType TextComparisonType
        {
            get
            {
                return textComparisonType;
            }
        }

        public NameFilter() : base()
        {
            textComparisonType = TextComparisonType.Equals;
        }

        public NameFilter(string name) : base(name)
        {
            textComparisonType = TextComparisonType.Equals;
        }

        public override string GetValue(ObneroSystem obneroSystem)
        {
            // A null system gives a null value instead of throwing.
            if (obneroSystem == null)
            {
                return null;
            }

            return obneroSystem.Name;
        }
    }
}
