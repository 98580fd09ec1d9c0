/*
 * Pins the exact behaviour of the game's three number types. BigNumberInterpreter keeps a whole
 * BigInteger part and a float fraction, and prints thousand tiers with three decimals. ExpNumber
 * holds a mantissa and a power of ten and prints in groups of three. PointsFormatter uses dots
 * between thousands. Each case asserts one exact string or value, so these tests fix the rounding,
 * carrying and suffix rules the game's screens show.
 */
using UnityEngine;
using Xunit;

public class NumberTests
{
    [Fact]
    public void PowSplitsWholeAndFraction()
    {
        // 1.15 squared is 1.3225, so the whole part must be 1 and the fraction must match 0.32 to
        // three places. Any power 0 must equal 1, whatever the base.
        BigNumberInterpreter square = BigNumberInterpreter.Pow(1.15f, 2);
        Assert.Equal(new BigInteger(1), square.GetValue());
        Assert.Equal(0.32f, square.GetDecimalValue(), 3);
        Assert.Equal(new BigInteger(100), BigNumberInterpreter.Pow(10f, 2).GetValue());
        Assert.True(BigNumberInterpreter.Pow(5.7f, 0) == new BigNumberInterpreter(1));
    }

    [Fact]
    public void OperatorsCarryAndDropFractionsByTheirRules()
    {
        // 0.6 + 1.7 = 2.3, so the fractions must carry into the whole part: 2, with 0.3 left over.
        BigNumberInterpreter sum = new BigNumberInterpreter(0.6f) + new BigNumberInterpreter(1.7f);
        Assert.Equal(new BigInteger(2), sum.GetValue());
        Assert.Equal(0.3f, sum.GetDecimalValue(), 3);
        Assert.Equal("8", (new BigNumberInterpreter(2.5f) * new BigNumberInterpreter(3.2f)).ToString());
        // Division keeps the half (7 / 2 shows "3.5"), but 5.5 − 2 must show "3": the subtraction
        // result is expected without the left side's fraction.
        Assert.Equal("3.5", (new BigNumberInterpreter(7) / new BigNumberInterpreter(2)).ToString());
        Assert.Equal("3", (new BigNumberInterpreter(5.5f) - new BigNumberInterpreter(2)).ToString());
        // Multiplying by a float must give exact results such as 0.1 × 3600 = 360 and 5.7 × 8 =
        // 45.6. Products that reach a tier are shown with the tier suffix: 2000 × 1000 gives
        // 2.000M, and 5000 × 1.5 gives 7.500k.
        Assert.Equal("360", (new BigNumberInterpreter(0.1f) * 3600f).ToString());
        Assert.Equal("45.6", (BigNumberInterpreter.Pow(5.7f, 1) * 8f).ToString());
        Assert.Equal("2.000M", (new BigNumberInterpreter(2000) * 1000f).ToString());
        Assert.Equal("7.500k", (new BigNumberInterpreter(5000) * 1.5f).ToString());
        // 300000123 is beyond float precision, so the difference of 123 proves the whole parts are
        // subtracted exactly.
        Assert.Equal("123", (new BigNumberInterpreter(300000123) - new BigNumberInterpreter(300000000)).ToString());
        Assert.True(new BigNumberInterpreter(5.5f) > new BigNumberInterpreter(5));
        // Against a plain int, 5.5 > 5 must be false, while against a BigNumberInterpreter of 5 it
        // is true.
        Assert.False(new BigNumberInterpreter(5.5f) > 5);
        Assert.True(new BigNumberInterpreter(4) <= new BigNumberInterpreter(4));
    }

    [Fact]
    public void ToStringShowsEachTierAndLoadsBack()
    {
        // One fractional digit is shown when asked for: 12.34 becomes "12.3", or "12" without it.
        Assert.Equal("12.3", new BigNumberInterpreter(12.34f).ToString(true));
        Assert.Equal("12", new BigNumberInterpreter(12.34f).ToString(false));
        Assert.Equal("1.005k", new BigNumberInterpreter(1005).ToString());
        Assert.Equal("1.005M", new BigNumberInterpreter(1005000).ToString());
        // Digits past the third decimal of a tier are cut, not rounded up: 2000001 shows as
        // 2.000M.
        Assert.Equal("2.000M", new BigNumberInterpreter(2000001).ToString());
        // Tier i stands for 10^(9 + 3i), so G is 10^9 and Y is 10^24. Each number is 42 units plus
        // 7 thousandths plus 1, and must print as "42.007" with the tier. Loaded back, it gives
        // exactly 42.007 units, so the trailing 1 is lost.
        string[] tiers = { "G", "T", "P", "E", "Z", "Y" };
        for (int i = 0; i < tiers.Length; i++)
        {
            BigInteger unit = BigInteger.Pow(10, 9 + 3 * i);
            BigNumberInterpreter number = new BigNumberInterpreter(unit * 42 + unit / 1000 * 7 + 1);
            Assert.Equal("42.007" + tiers[i], number.ToString());
            BigNumberInterpreter loaded = new BigNumberInterpreter();
            loaded.LoadFromStringData(number.ToString(), "0");
            Assert.Equal(unit * 42 + unit / 1000 * 7, loaded.GetValue());
        }
        // Past Y the expected suffix is XX, and 3×10^26 must print as "3.000XX" and load back
        // exactly. 25×10^31 must also survive a round trip through its own string.
        BigNumberInterpreter huge = new BigNumberInterpreter(BigInteger.Pow(10, 26) * 3);
        Assert.Equal("3.000XX", huge.ToString());
        huge.LoadFromStringData("3.000XX", "0");
        Assert.Equal(BigInteger.Pow(10, 26) * 3, huge.GetValue());
        huge = new BigNumberInterpreter(BigInteger.Pow(10, 31) * 25);
        huge.LoadFromStringData(huge.ToString(), "0");
        Assert.Equal(BigInteger.Pow(10, 31) * 25, huge.GetValue());

        BigNumberInterpreter gold = new BigNumberInterpreter();
        // LoadFromStringData takes the printed text and the fraction separately. "1.005M" must
        // load back as 1005000, and "12.3" with fraction "0.3" must print as "12.3" again.
        gold.LoadFromStringData(new BigNumberInterpreter(1005000).ToString(true), "0");
        Assert.Equal(new BigInteger(1005000), gold.GetValue());
        gold.LoadFromStringData("12.3", "0.3");
        Assert.Equal("12.3", gold.ToString());
    }

    [Fact]
    public void ExpNumberNormalisesToGroupsOfThree()
    {
        // The exponent is moved to a multiple of three, for example 2×10^5 becomes 200k and
        // 0.5×10^3 becomes 500. (2×10^3) × (3×10^3) = 6×10^6, shown as 6M.
        Assert.Equal("200k", new ExpNumber(2, 5).ToString());
        Assert.Equal("2k", new ExpNumber(2000).ToString());
        Assert.Equal("10M", new ExpNumber(10000000).ToString());
        Assert.Equal("1", new ExpNumber(7, 0).ToString());
        Assert.Equal("500", new ExpNumber(0.5f, 3).ToString());
        Assert.Equal("6M", (new ExpNumber(2, 3) * new ExpNumber(3, 3)).ToString());
        Assert.Equal("-2k", new ExpNumber(-2000).ToString());
        ExpNumber power = new ExpNumber();
        // SetNoTenExp(2, 10) is expected to hold 2^10 = 1024, shown as "1.024k" in full or "1k"
        // when shortened.
        power.SetNoTenExp(2, 10);
        Assert.Equal("1.024k", power.ToString());
        Assert.Equal("1k", power.ToString(true));
        // Comparison must take the exponent into account: 1×10^6 is greater than 999×10^3.
        Assert.True(new ExpNumber(1, 6) > new ExpNumber(999, 3));
    }

    [Fact]
    public void ExpNumberArithmeticCountsUnitsAsTenToTheZero()
    {
        Assert.Equal(2000d, new ExpNumber(2000).ToDouble());
        // Plain integers count as mantissas with exponent 0. So 6000 / 2000 = 3, 500 / 2000 =
        // 0.25, 5 + 2000 = 2005 (shown as 2.005k) and 5 − 2000 = −1995.
        Assert.Equal("3", (new ExpNumber(6000) / new ExpNumber(2000)).ToString());
        Assert.Equal(0.25d, (new ExpNumber(500) / new ExpNumber(2000)).ToDouble(), 5);
        Assert.Equal("2.005k", (new ExpNumber(5) + new ExpNumber(2000)).ToString());
        Assert.Equal("-1.995k", (new ExpNumber(5) - new ExpNumber(2000)).ToString());
    }

    [Fact]
    public void PointsFormatterGroupsByThousands()
    {
        PointsFormatter formatter = new PointsFormatter();
        // Every result ends in a space, and dots separate thousands. The letter names the tier one
        // lower than the value has reached: 1.5 million shows as "1.500K " and 2 billion as
        // "2.000M ".
        Assert.Equal("999 ", formatter.FormatToString(999));
        Assert.Equal("1.500 ", formatter.FormatToString(1500));
        Assert.Equal("1.500K ", formatter.FormatToString(1500000));
        Assert.Equal("2.000M ", formatter.FormatToString(2000000000));
        Assert.Equal("3.000B ", formatter.FormatToString(3000000000000));
        Assert.Equal("4.000T ", formatter.FormatToString(4000000000000000));
        Assert.Equal("15 ", formatter.FormatToString(15, 10));
    }
}
