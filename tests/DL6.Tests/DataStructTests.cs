/*
 * Three xUnit facts call the helpers directly: Valid.Hex, Valid.IntNum and Valid.DecNum on sample
 * text, Justify.size on a headline that cannot fit its label, and RateData.Copy.
 */
using System.Windows.Forms;
using DL6.DataStruct;
using DL6.DBObj;
using Xunit;

namespace DL6.Tests
{
    /// <summary>
    /// The checks and measures that the windows rest on.
    /// </summary>
    public class DataStructTests
    {
        [Fact]
        public void ValidatorsTakeOnlyWholeNumbers()
        {
            Assert.True(Valid.Hex("00a1FF"));
            Assert.False(Valid.Hex("zzA"));
            Assert.True(Valid.IntNum("120"));
            Assert.False(Valid.IntNum("ab1"));
            Assert.True(Valid.DecNum("0.15"));
            Assert.False(Valid.DecNum("x1"));
            Assert.False(Valid.DecNum("1.2.3"));
        }

        [Fact]
        public void HeadlineThatFitsNowhereGetsTheSmallestSize()
        {
            // A line of 400 wide letters in a label five pixels wide fits at no usable size, so
            // the result is only required to be positive and below 2.5.
            float size = Justify.size(new string('W', 400), "Microsoft Sans Serif", 20.25f, new Label { Width = 5 });
            Assert.True(size > 0 && size < 2.5f);
        }

        [Fact]
        public void RateCopyTakesTheRateName()
        {
            RateData rate = new RateData { RateString = "On Peak" };
            rate.Copy(new RateData { RateID = 4, RateString = "Off Peak" });
            Assert.Equal("Off Peak", rate.RateString);
        }
    }
}
