/*
 * Stores a game amount as a BigInteger whole part plus a float fraction, and supplies arithmetic,
 * comparison, display and reload for it. Multiplication and Pow work in hundredths, and the other
 * operators work on the whole parts. Multiplication, division and subtraction recompute a fraction
 * in float only when the whole result is below 1000; at or above that the fraction is 0, while
 * addition always carries fractions. ToString writes large values with a tier suffix and three
 * digits after the point, and LoadFromStringData reads that text back, so a reloaded large value
 * keeps only those digits.
 */
using System.Collections.Generic;
using UnityEngine;

public class BigNumberInterpreter	{
	


	/// <summary>
	/// Whole part of the amount; comparisons and every display tier read it first.
	/// </summary>
	BigInteger 	value;
	/// <summary>
	/// Fractional part; it starts at 0 unless a constructor or SetDecimalValue sets it.
	/// </summary>
	float 		decimalValue;

	public BigNumberInterpreter(  ) {
		value = new BigInteger(0);
	}

	public BigNumberInterpreter(int value) {
		this.value = value;
	}

	public BigNumberInterpreter(float value) {
		// The cast truncates toward zero and % 1 keeps the rest, so 2.75 gives 2 and 0.75.
		this.value = (int)value;
		value %= 1;
		decimalValue = value;
	}

	public BigNumberInterpreter(BigInteger value) {
		this.value = value;
	}

	public BigNumberInterpreter(BigInteger value, float decimalValue) {
		this.value = value;
		this.decimalValue = decimalValue;
	}

	// Getters and setters

	public BigInteger GetValue() {
		return value;
	}

	public float GetDecimalValue() {
		return decimalValue;
	}

	public void SetDecimalValue(float val) {
		decimalValue = val;
	}

	/// <summary>
	/// Replaces only the whole part, truncating the float; the stored fraction is left as it was.
	/// </summary>
	public void Set( float value ) {
		this.value = (int)value;
	}

	public void SetZero( ) {
		value = 0;
		decimalValue = 0f;
	}

	public static BigNumberInterpreter Pow(float floatBase, int exponentialVal) {
		// The base is scaled to hundredths and truncated, so only two of its decimals count; for
		// 1.5 and exponent 2, 150 squared is 22500.
		floatBase *= 100;

		BigInteger integerBase = (int)floatBase;
		BigInteger bigNumberResultValue = BigInteger.Pow( integerBase, exponentialVal );

		float decimalPartValue = 0f;


		// With exponent 0 the result is 1 from BigInteger.Pow, both divisions are skipped and the
		// fraction stays 0.
		if(exponentialVal != 0 ) {
			BigInteger resultWithZeros = bigNumberResultValue;
			// The power carries 2 × exponent implied decimal places; dividing off all but two and
			// taking % 100 keeps the first two, so 22500 gives 25, the fraction 0.25, and deeper
			// digits are lost.
			resultWithZeros /= BigInteger.Pow( 10, (2 * exponentialVal - 2) );
			resultWithZeros %= 100;

			decimalPartValue = float.Parse( resultWithZeros.ToString() ) / 100f;

			// Removing all implied places leaves the whole part, 22500 / 10^4 = 2, so 1.5 squared
			// gives 2 and 0.25.
			bigNumberResultValue /= BigInteger.Pow( 10, (2 * exponentialVal) );
		}


		return new BigNumberInterpreter( bigNumberResultValue, decimalPartValue );
	}

	// Operator overloaders

	public static BigNumberInterpreter operator * (BigNumberInterpreter a, BigNumberInterpreter b) {

		// Both operands become hundredths, with each fraction truncated to two places, so 2.5 is
		// 250; the product is in ten-thousandths and dividing by 10000 leaves the whole part, e.g.
		// 250 × 400 = 100000 gives 10 for 2.5 × 4.
		BigInteger aValue = 100 * a.GetValue() + (int) (100f * a.GetDecimalValue());
		BigInteger bValue = 100 * b.GetValue() + (int) (100f * b.GetDecimalValue());

		BigInteger resultValue = aValue * bValue;



		resultValue /= 10000;

		float finalDecimal = 0f;

		// Small results are recomputed in float from the full operands to get a fraction: 1.5 ×
		// 1.5 gives 2 on the integer path, then 2.25 here, split into 2 and 0.25.
		if(resultValue < 1000) {
			finalDecimal = ( float.Parse( a.GetValue().ToString() ) + a.GetDecimalValue() ) *  ( float.Parse( b.GetValue().ToString() ) + b.GetDecimalValue() ) ;
			resultValue = (int) finalDecimal;
			finalDecimal %= 1;
		}

		return new BigNumberInterpreter( resultValue, finalDecimal);
	}

	public static BigNumberInterpreter operator / (BigNumberInterpreter a, BigNumberInterpreter b) {
		// Integer division of the whole parts only; below 1000 the fraction comes from float
		// division of the same whole parts, so 7 / 2 gives 3 and 0.5, and operand fractions never
		// take part.
		BigInteger resultValue = a.GetValue() / b.GetValue();

		float finalDecimal = 0f;
		if(resultValue < 1000) {
			finalDecimal = float.Parse( a.GetValue().ToString() ) / float.Parse( b.GetValue().ToString() );
			finalDecimal %= 1;
		}

		return new BigNumberInterpreter( resultValue, finalDecimal);
	}

	public static BigNumberInterpreter operator + (BigNumberInterpreter a, BigNumberInterpreter b) {
		BigInteger resultValue 	= a.GetValue() + b.GetValue();
		float finalDecimal		= 0f;

		// Fractions are summed and any whole carry is moved into the whole part: 0.75 + 0.5 gives
		// 1.25, adding 1 and keeping 0.25.
		finalDecimal = a.GetDecimalValue() + b.GetDecimalValue();
		resultValue += (int)finalDecimal;
		finalDecimal %= 1;

		return new BigNumberInterpreter( resultValue, finalDecimal);
	}

	public static BigNumberInterpreter operator - (BigNumberInterpreter a, BigNumberInterpreter b) {
		BigInteger resultValue 	= a.GetValue() - b.GetValue();
		float finalDecimal 		= 0f;

		// Below 1000 the exact difference of the whole parts is carried through float; operand
		// fractions take no part in either branch.
		if(resultValue < 1000) {
			finalDecimal = float.Parse( resultValue.ToString() );
			resultValue = (int) finalDecimal;
			finalDecimal %= 1;
		}

		return new BigNumberInterpreter( resultValue, finalDecimal);
	}

	// equality
	public static bool operator == (BigNumberInterpreter a, BigNumberInterpreter b) {
		// Both whole parts and the exact float fractions must match.
		return (a.GetValue() == b.GetValue() &&
				a.GetDecimalValue() == b.GetDecimalValue() );
	}

	// !equality
	public static bool operator != (BigNumberInterpreter a, BigNumberInterpreter b) {
		return (a.GetValue() != b.GetValue() ||
				a.GetDecimalValue() != b.GetDecimalValue() );
	}

	/// <summary>
	/// Orders by whole part and uses the fraction only when the whole parts are equal; the &lt;,
	/// &gt;= and &lt;= operators below follow the same rule.
	/// </summary>
	public static bool operator > (BigNumberInterpreter a, BigNumberInterpreter b) {
		if(a.GetValue() == b.GetValue()) return a.GetDecimalValue() > b.GetDecimalValue();	  

		return (a.GetValue() > b.GetValue());
	}

	public static bool operator < (BigNumberInterpreter a, BigNumberInterpreter b) {
		if(a.GetValue() == b.GetValue()) return a.GetDecimalValue() < b.GetDecimalValue();

		return (a.GetValue() < b.GetValue());
	}

	public static bool operator >= (BigNumberInterpreter a, BigNumberInterpreter b) {
		if(a.GetValue() == b.GetValue()) return a.GetDecimalValue() >= b.GetDecimalValue();  

		return (a.GetValue() >= b.GetValue());
	}

	public static bool operator <= (BigNumberInterpreter a, BigNumberInterpreter b) {
		if(a.GetValue() == b.GetValue()) return a.GetDecimalValue() <= b.GetDecimalValue();  

		return (a.GetValue() <= b.GetValue());
	}

	public static BigNumberInterpreter operator * (BigNumberInterpreter a, float b) {
		// b counts in hundredths, as in the * above, so 5000 * 1.5 gives 7500.
		BigInteger resultValue = ( a.GetValue() * ( (BigInteger)100 * (int) b + (int) (100f * (b % 1)) ) ) / 100;

		float finalDecimal = 0f;

		// Below 1000 the product is recomputed in float with a's fraction included, as in the *
		// above.
		if(resultValue < 1000) {
			finalDecimal = ( float.Parse( a.GetValue().ToString() ) + a.GetDecimalValue() ) * b;
			resultValue = (int) finalDecimal;
			finalDecimal %= 1;
		}

		return new BigNumberInterpreter( resultValue, finalDecimal );
	}

	/// <summary>
	/// Compares only the whole part against the int, so 5.9 &gt; 5 is false.
	/// </summary>
	public static bool operator > (BigNumberInterpreter a, int b) {
		return a.GetValue() > b;
	}

	public static bool operator < (BigNumberInterpreter a, int b) {
		return a.GetValue() < b;
	}

	// Pair of functions that allows value save

	public string ToString(bool precision = true) {
		// "000" is used only by the k tier, to pad its remainder to three digits; the below-1000
		// branch swaps in its own pattern.
		string floatPrecision = "000";

		// Below 1000 the whole part and the fraction are joined as a float; with precision 12.4
		// prints as "12.4", without it as "12".
		if(GetValue() < 1000) {
			if(precision)
				floatPrecision = "0.#";
			else
				floatPrecision = "0";

			return (float.Parse( GetValue().ToString() ) + GetDecimalValue()).ToString(floatPrecision);
		}

		string powerSyllabus = string.Empty;

		// Tiers k through Z each cover three powers of ten of the whole part; the fraction is not
		// shown at or above 1000.
		if(GetValue() >= BigInteger.Pow( 10, 3 )  && GetValue() < BigInteger.Pow( 10, 6 )   ) {
			powerSyllabus = "k";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 3 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 3 );

			// In every tier the remainder is zero-padded to the tier's width and cut to its first
			// three digits: 1005 gives 1 and 5, which becomes "005" and shows as "1.005k", and
			// 1005000 gives 1 and "005000", shown as "1.005M".
			return integerPartValue.ToString() + "." + float.Parse( decimalPartValue.ToString() ).ToString(floatPrecision).Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 6 )  && GetValue() < BigInteger.Pow( 10, 9)   ) {
			powerSyllabus = "M";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 6 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 6 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D6").Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 9 )  && GetValue() < BigInteger.Pow( 10, 12)   ) {
			powerSyllabus = "G";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 9 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 9 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D9").Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 12 )  && GetValue() < BigInteger.Pow( 10, 15)   ) {
			powerSyllabus = "T";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 12 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 12 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D12").Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 15 )  && GetValue() < BigInteger.Pow( 10, 18)   ) {
			powerSyllabus = "P";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 15 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 15 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D15").Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 18 )  && GetValue() < BigInteger.Pow( 10, 21)   ) {
			powerSyllabus = "E";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 18 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 18 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D18").Substring(0,3) + powerSyllabus;
		}

		if(GetValue() >= BigInteger.Pow( 10, 21 )  && GetValue() < BigInteger.Pow( 10, 24)   ) {
			powerSyllabus = "Z";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 21 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 21 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D21").Substring(0,3) + powerSyllabus;
		}

		// The Y tier stops at 10^26, so its leading number is below 100.
		if(GetValue() >= BigInteger.Pow( 10, 24 )  && GetValue() < BigInteger.Pow( 10, 26)   ) {
			powerSyllabus = "Y";

			BigInteger integerPartValue = GetValue() / BigInteger.Pow( 10, 24 );
			BigInteger decimalPartValue = GetValue() % BigInteger.Pow( 10, 24 );

			return integerPartValue.ToString() + "." + decimalPartValue.ToString("D24").Substring(0,3) + powerSyllabus;
		}


			// Every value from 10^26 up lands here with no upper limit on the leading number, e.g.
			// 3 × 10^27 shows as "30.000XX".
			powerSyllabus = "XX";

			BigInteger integerPartValue2 = GetValue() / BigInteger.Pow( 10, 26 );
			BigInteger decimalPartValue2 = GetValue() % BigInteger.Pow( 10, 26 );

			return integerPartValue2.ToString() + "." + decimalPartValue2.ToString("D26").Substring(0,3) + powerSyllabus;
	}

	/// <summary>
	/// Reverses ToString: decimalString sets the fraction and the suffix picks the scale, with the
	/// number before it multiplied by 1000 to keep three decimals; "1.25M" gives 1250 × 10^3, so
	/// 1250432 saved as "1.250M" reloads as 1250000.
	/// </summary>
	public void LoadFromStringData(string baseString, string decimalString) {
		decimalValue = float.Parse(decimalString);

		// Suffixes are tested in the same order ToString uses, and Remove drops the single
		// trailing suffix character before parsing.
		if(baseString.Contains("k")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int)(float.Parse(baseString) * 1000);
			return;
		}

		if(baseString.Contains("M")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 3 );
			return;
		}

		if(baseString.Contains("G")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 6 );
			return;
		}

		if(baseString.Contains("T")) {
			// The T branch also logs the trimmed string, the parsed float and the result.
			Debug.Log("Contains T ! ");
			baseString = baseString.Remove(baseString.Length - 1);
			Debug.Log("baseString " + baseString);
			float c = float.Parse(baseString);
			Debug.Log("after conversion " + c);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 9 );

			Debug.Log("value " + value.ToString());
			return;
		}

		if(baseString.Contains("P")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 12 );
			return;
		}

		if(baseString.Contains("E")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 15 );
			return;
		}

		if(baseString.Contains("Z")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 18 );
			return;
		}

		if(baseString.Contains("Y")) {
			baseString = baseString.Remove(baseString.Length - 1);
			value = (int) (float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 21 );
			return;
		}

		// XX is two characters long, and the cast is to BigInteger because this tier's leading
		// number has no limit; 10^23 × 1000 matches the 10^26 divisor in ToString.
		if(baseString.Contains("XX")) {
			baseString = baseString.Remove(baseString.Length - 2);
			value = (BigInteger)( float.Parse( baseString ) * 1000) * BigInteger.Pow( 10, 23 );
			return;
		}

		// With no suffix the text is a plain number below 1000; it is truncated to the whole part
		// and the fraction comes from decimalString.
		value = (int) float.Parse(baseString);
	}
}
