/*
 * Checks that a number filter control reports no value while only its hint is set, even a numeric
 * one, and reports one after Value is set.
 */
using Melbetia.Windows;
using Xunit;

namespace Melbetia.Obnero.Tests
{
    public class NumberFilterControlTests
    {
        [Fact]
        public void HasValue_IsFalseWhileTheHintShowsAndTrueForANumber()
        {
            NumberFilterControl numberFilterControl = new NumberFilterControl();
            numberFilterControl.Hint = "100";
            Assert.False(numberFilterControl.HasValue);

            numberFilterControl.Value = 150;
            Assert.True(numberFilterControl.HasValue);
        }
    }
}
