/*
 * Stores a number as a float base times a power of ten, so large values stay readable as a short
 * figure with a metric-style suffix. Most constructors and setters end in FixExpotent, which folds
 * the exponent to 1 (meaning 10^0) or a multiple of 3 and moves the base into the matching group.
 * The arithmetic operators combine bases and exponents and build a new instance through the
 * two-float constructor, so their results are normalized the same way. Comparisons read exponent
 * first and base second, and ToString picks its suffix from the exponent.
 */
using UnityEngine;

public class ExpNumber{

    /// <summary>
    /// Carries the sign of the whole value; the grouping loop in FixExpotent, when it runs, brings
    /// its magnitude to 1000 or less unless it is infinite.
    /// </summary>
    private float numBase;
    /// <summary>
    /// Power of ten applied to the base, with 1 standing for 10^0 (plain units) rather than 10^1;
    /// after FixExpotent it is 1 or a multiple of 3 such as 3, 6 or 9.
    /// </summary>
    private float numExpotent;

    public ExpNumber()
    {
        SetZero();
    }
    /// <summary>
    /// Treats the argument as plain units, which FixExpotent then groups: 12345 becomes base 12.345
    /// with exponent 3.
    /// </summary>
    public ExpNumber(float value)
    {
        numBase = value;
        numExpotent = 1;
        FixExpotent();
    }
    /// <summary>
    /// An exponent of 0 yields the value 1 whatever the base, as in x^0; any other exponent is
    /// normalized by FixExpotent.
    /// </summary>
    public ExpNumber(float nBase, float nExpotent)
    {
        if(nExpotent == 0)
        {
            numBase = 1;
            numExpotent = 1;
        }
        else
        {
            numBase = nBase;
            numExpotent = nExpotent;
            FixExpotent();
        }
    }

    /// <summary>
    /// Stores nonTenBase raised to nonTenExp by way of a base-10 logarithm: temp = log10(base) ×
    /// exp, its integer part becomes the exponent and 10 to its fraction the base. For 2^10, temp ≈
    /// 3.0103, giving base ≈ 1.024 at exponent 3, shown as 1.024k.
    /// </summary>
    public void SetNoTenExp(float nonTenBase, float nonTenExp)
    {
        // An exponent of 1 is just the base itself, so the logarithm step is skipped.
        if (nonTenExp == 1)
        {

            numBase = nonTenBase;
            numExpotent = 1;
            FixExpotent();
            return;
        }
            
        // Any base to the power 0 is 1.
        if(nonTenExp == 0)
        {
            numBase = 1;
            numExpotent = 1;
            return;
        }

        float temp = Mathf.Log10(nonTenBase) * nonTenExp;

        // Below 2 the whole power fits in a plain float as units; temp 1.5 gives about 31.6.
        if (temp < 2)
        {
            numBase = Mathf.Pow(10, temp);
            numExpotent = 1;
        }
        else
        {
            float tempFloor = Mathf.Floor(temp);
            numBase = Mathf.Pow(10, temp - tempFloor);
            numExpotent = tempFloor;
        }
        FixExpotent();
    }

    /// <summary>
    /// Brings base and exponent to normal form: the exponent becomes 1 or a multiple of 3, and the
    /// base absorbs whatever was moved out of it. Comparisons and ToString rely on this form.
    /// </summary>
    private void FixExpotent()
    {
        // Exponents below 1 are folded entirely into the base as units and the method returns
        // early, so the grouping loop does not run; exponent -3 turns base 5 into 0.005.
        if (numExpotent < 1)
        {
            numBase *= Mathf.Pow(10, numExpotent);
            numExpotent = 1;
            return;
        }

        // The remainder modulo 3 moves into the base so the exponent lands on a group boundary:
        // base 2 at exponent 5 becomes 200 at exponent 3, and exponent 2 ends up as units with the
        // base multiplied by 100.
        if (numExpotent > 1)
        {
            float temp = numExpotent % 3;
            numBase *= Mathf.Pow(10, temp);
            if (temp == numExpotent)
            { numExpotent = 1; }
            else
                numExpotent -= temp;
        }

        // Grouping works on the magnitude; the sign is put back at the end, so negative values
        // group the same way.
        float sign = Mathf.Sign(numBase);
        numBase = Mathf.Abs(numBase);
        // A base over 1000 moves up a group at a time, until it is 1000 or less. From units,
        // exponent 1 becomes 3 (+2); from a group, it goes up by 3. An infinite base (x / 0) is
        // left where it is.
        while (numBase > Mathf.Pow(10, 3) && !float.IsInfinity(numBase))
        {
            numBase *= Mathf.Pow(10, -3);
            if(numExpotent == 1)
                numExpotent += 2;
            else
                numExpotent += 3;            
        }
        // A base that has fallen below 1 at exponent 3 or more is shifted down one group, once;
        // exponent 3 returns to units (1).
        if (numBase < 1 && numExpotent >= 3)
        {
            numBase *= Mathf.Pow(10, 3);
            if (numExpotent == 3)
                numExpotent = 1;
            else
                numExpotent -= 3;
        }

        numBase *= sign;
    }

    /// <summary>
    /// Exponent 1 means 10^0, so it is mapped to 0 before scaling; the product is computed in float
    /// and widened to double.
    /// </summary>
    public double ToDouble()
    {
        return numBase * Mathf.Pow(10, numExpotent == 1 ? 0 : numExpotent);
    }

    /// <summary>
    /// Unlike the two-float constructor, an exponent of 0 here is not special: FixExpotent treats
    /// it as below 1 and keeps the base unchanged in units.
    /// </summary>
    public void Set(float numBase, float numExp)
    {
        this.numBase = numBase;
        this.numExpotent = numExp;

        FixExpotent();
    }

    /// <summary>
    /// Skips FixExpotent, which would leave 0 in units unchanged anyway.
    /// </summary>
    public void SetZero()
    {
        numBase = 0;
        numExpotent = 1;
    }

    public float GetExp() { return numExpotent; }
    public float GetBase() { return numBase; }

    /// <summary>
    /// Adds exponents, with units (1) counting as 10^0: 2 × 3k keeps exponent 3, and 2k × 3k gives
    /// exponent 6. The constructor then normalizes the product of the bases.
    /// </summary>
    public static ExpNumber operator *(ExpNumber a, ExpNumber b)
    {
        float tempExp = 1;

        if (a.numExpotent == b.numExpotent && a.numExpotent == 1)
            tempExp = 1;
        else if (a.numExpotent == 1)
            tempExp = b.numExpotent;
        else if (b.numExpotent == 1)
            tempExp = a.numExpotent;
        else
            tempExp = a.numExpotent + b.numExpotent;

        return new ExpNumber(a.numBase * b.numBase, tempExp);
    }
    /// <summary>
    /// Subtracts exponents, again with units as 10^0; equal exponents cancel to units. For 6 ÷ 2k
    /// the exponent passed is -3, which FixExpotent folds into the base, so 3 becomes 0.003.
    /// </summary>
    public static ExpNumber operator /(ExpNumber a, ExpNumber b)
    {
        float tempExp = 1;

        if (a.numExpotent == b.numExpotent)
            tempExp = 1;
        else if (a.numExpotent == 1)
            tempExp = -b.numExpotent;
        else if (b.numExpotent == 1)
            tempExp = a.numExpotent;
        else
            tempExp = a.numExpotent - b.numExpotent;

        return new ExpNumber(a.numBase / b.numBase, tempExp);
    }
    /// <summary>
    /// Equal exponents, including both in units, just add their bases, and the constructor regroups
    /// any carry: 600k + 500k gives 1100 at exponent 3, which becomes 1.1M.
    /// </summary>
    public static ExpNumber operator +(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent == b.numExpotent)
            return new ExpNumber(a.numBase + b.numBase, a.numExpotent);

        // Rescales the base with the smaller exponent to the larger exponent before combining;
        // units (exponent 1) count as 10^0.
        float expDiff = (a.numExpotent == 1 ? 0 : a.numExpotent) - (b.numExpotent == 1 ? 0 : b.numExpotent);

        // For 5 + 2k, expDiff is -3, so 5 becomes 0.005 and the sum is 2.005 at exponent 3.
        if (expDiff < 0)
        {
            float temp = a.numBase * Mathf.Pow(10, expDiff);
            return new ExpNumber(temp + b.numBase, b.numExpotent);
        }
        else
        {
            float temp = b.numBase * Mathf.Pow(10, -expDiff);
            return new ExpNumber(a.numBase + temp, a.numExpotent);
        }
    }
    /// <summary>
    /// Aligns the bases the same way as addition, then subtracts; a negative result keeps its sign
    /// through FixExpotent.
    /// </summary>
    public static ExpNumber operator -(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent == b.numExpotent)
            return new ExpNumber(a.numBase - b.numBase, a.numExpotent);

        float expDiff = (a.numExpotent == 1 ? 0 : a.numExpotent) - (b.numExpotent == 1 ? 0 : b.numExpotent);

        if (expDiff < 0)
        {
            float temp = a.numBase * Mathf.Pow(10, expDiff);
            return new ExpNumber(temp - b.numBase, b.numExpotent);
        }
        else
        {
            float temp = b.numBase * Mathf.Pow(10, -expDiff);
            return new ExpNumber(a.numBase - temp, a.numExpotent);
        }
    }

    /// <summary>
    /// Compares both stored floats exactly, with no tolerance for rounding.
    /// </summary>
    public static bool operator ==(ExpNumber a, ExpNumber b)
    {
        return (a.numBase == b.numBase) && a.numExpotent == b.numExpotent;
    }
    public static bool operator !=(ExpNumber a, ExpNumber b)
    {
        return (a.numBase != b.numBase) || (!(a.numExpotent == b.numExpotent));
    }

    /// <summary>
    /// Orders by exponent first and compares bases only when exponents are equal; the other three
    /// comparisons follow the same pattern.
    /// </summary>
    public static bool operator >(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent > b.numExpotent)
            return true;
        else if ((a.numExpotent == b.numExpotent) && (a.numBase > b.numBase))
            return true;
        return false;
    }
    public static bool operator <(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent < b.numExpotent)
            return true;
        else if ((a.numExpotent == b.numExpotent) && (a.numBase < b.numBase))
            return true;
        return false;
    }
    public static bool operator >=(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent > b.numExpotent)
            return true;
        else if ((a.numExpotent == b.numExpotent) && (a.numBase >= b.numBase))
            return true;
        return false;
    }
    public static bool operator <=(ExpNumber a, ExpNumber b)
    {
        if (a.numExpotent < b.numExpotent)
            return true;
        else if ((a.numExpotent == b.numExpotent) && (a.numBase <= b.numBase))
            return true;

        return false;
    }

    /// <summary>
    /// Scales the base only and lets the constructor regroup; the double is narrowed to float
    /// first.
    /// </summary>
    public static ExpNumber operator *(ExpNumber a, double b)
    {
        return new ExpNumber(a.numBase * (float)b, a.numExpotent);
    }

    /// <summary>
    /// Each double overload narrows the right side to float, wraps it as a units ExpNumber
    /// normalized by the constructor, and reuses the ExpNumber operator.
    /// </summary>
    public static bool operator ==(ExpNumber a, double b)
    {
        return a == new ExpNumber((float)b);
    }
    public static bool operator !=(ExpNumber a, double b)
    {
        return a != new ExpNumber((float)b);
    }

    public static bool operator <(ExpNumber a, double b)
    {
        return a < new ExpNumber((float)b);
    }
    public static bool operator >(ExpNumber a, double b)
    {
        return a > new ExpNumber((float)b);
    }

    public static bool operator <=(ExpNumber a, double b)
    {
        return a <= new ExpNumber((float)b);
    }
    public static bool operator >=(ExpNumber a, double b)
    {
        return a >= new ExpNumber((float)b);
    }

    /// <summary>
    /// Formats the base and appends a suffix picked from the exponent. Precise formatting shows at
    /// most one decimal. Otherwise units print with no decimals and grouped values with up to
    /// three, so base 12.345 at exponent 3 reads "12.345k".
    /// </summary>
    public string ToString(bool usePerciseFormatting = false)
    {
        string result = string.Empty;
        string formating = "0.0";
        if (usePerciseFormatting)
            formating = "0.#";
        else
        {
            if (numExpotent < 3)
                formating = "0";
            else
                formating = "0.###";
        }

        result = numBase.ToString(formating);
        if (numExpotent >= 3 && numExpotent < 6)
            result += "k";
        if (numExpotent >= 6 && numExpotent < 9)
            result += "M";
        if (numExpotent >= 9 && numExpotent < 12)
            result += "G";
        if (numExpotent >= 12 && numExpotent < 15)
            result += "T";
        if (numExpotent >= 15 && numExpotent < 18)
            result += "P";
        if (numExpotent >= 18 && numExpotent < 21)
            result += "E";
        if (numExpotent >= 21 && numExpotent < 24)
            result += "Z";
        if (numExpotent >= 24 && numExpotent < 26)
            result += "Y";
        if (numExpotent > 26) // cap it at one value above Y
            result += "XX";
        return result;
    }

    /// <summary>
    /// Shared static instance holding 0 in units.
    /// </summary>
    public static ExpNumber ZERO = new ExpNumber(0, 1);

}
