/*
 * Exercises the number and text filter bases through small subclasses that read a value from a
 * minimal system, so each case varies only the system's number or text and the second IsValid
 * argument.
 */
using SAM.Core;
using Xunit;

namespace Melbetia.Core.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Test system whose only data are the two values the filters read; the base constructor
        /// gets fixed arguments.
        /// </summary>
        private class ValueSystem : MelbetiaSystem
        {
            public ValueSystem(double? number, string text) : base("1", "1", "System", null)
            {
                Number = number;
                Text = text;
            }

            public double? Number { get; }

            public string Text { get; }
        }

        private class AtLeastFilter : MelbetiaNumberFilter<ValueSystem>
        {
            public AtLeastFilter(double? value) : base(value)
            {
            }

            public override NumberComparisonType NumberComparisonType => NumberComparisonType.GreaterOrEquals;

            public override double? GetValue(ValueSystem valueSystem) => valueSystem.Number;
        }

        private class TextFilter : MelbetiaTextFilter<ValueSystem>
        {
            public TextFilter(string value) : base(value)
            {
            }

            public override TextComparisonType TextComparisonType => TextComparisonType.Equals;

            public override string GetValue(ValueSystem valueSystem) => valueSystem.Text;
        }

        [Fact]
        public void NumberFilterComparesTheSystemsValueAgainstTheRequestedOne()
        {
            AtLeastFilter atLeastFilter = new AtLeastFilter(100);

            Assert.True(atLeastFilter.IsValid(new ValueSystem(160, null), false));
            Assert.False(atLeastFilter.IsValid(new ValueSystem(60, null), false));
            // Same passing value as the first check, but with the second argument true the test
            // expects a fail.
            Assert.False(atLeastFilter.IsValid(new ValueSystem(160, null), true));
            // A system without a number fails a set limit, while a filter without a limit passes
            // such a system.
            Assert.False(atLeastFilter.IsValid(new ValueSystem(null, null), false));
            Assert.True(new AtLeastFilter(null).IsValid(new ValueSystem(null, null), false));
        }

        [Fact]
        public void TextFilterPassesEqualTextsAndSystemsWithoutOne()
        {
            TextFilter textFilter = new TextFilter("Wall");

            Assert.True(textFilter.IsValid(new ValueSystem(null, "Wall"), false));
            // The text comparison is expected to be case-sensitive.
            Assert.False(textFilter.IsValid(new ValueSystem(null, "wall"), false));
            Assert.True(textFilter.IsValid(new ValueSystem(null, null), false));
        }
    }
}
