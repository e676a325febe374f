/*
 * Wraps one immutable System.Numerics.BigInteger, and each operation returns a new wrapper;
 * equality and hashing follow the wrapped value, so equal numbers match as keys.
 */
using System;

/// <summary>
/// Whole number of any size for RsaMath, in the method names RsaMath calls (gcd, modPow,
/// IntValue); the arithmetic is System.Numerics.BigInteger's.
/// </summary>
public class BigInteger {
    private readonly System.Numerics.BigInteger value;

    public BigInteger(long value) {
        this.value = value;
    }

    private BigInteger(System.Numerics.BigInteger value) {
        this.value = value;
    }

    public static explicit operator BigInteger(long value) {
        return new BigInteger(value);
    }

    public BigInteger gcd(BigInteger other) {
        return new BigInteger(System.Numerics.BigInteger.GreatestCommonDivisor(value, other.value));
    }

    /// <summary>
    /// System.Numerics.BigInteger.ModPow throws for a zero modulus or a negative exponent.
    /// </summary>
    public BigInteger modPow(BigInteger exponent, BigInteger modulus) {
        return new BigInteger(System.Numerics.BigInteger.ModPow(value, exponent.value, modulus.value));
    }

    /// <summary>
    /// The low 32 bits of the number.
    /// </summary>
    public int IntValue() {
        // The mask keeps bits 0 to 31 as a non-negative number, and the uint-to-int cast turns bit
        // 31 into the sign: 2^32+5 gives 5, and 0xFFFFFFFF gives -1.
        return (int)(uint)(value & uint.MaxValue);
    }

    public static bool operator ==(BigInteger a, BigInteger b) {
        // ReferenceEquals avoids recursing into this operator: two nulls are equal, and one null
        // is unequal.
        if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) {
            return ReferenceEquals(a, b);
        }
        return a.value == b.value;
    }

    public static bool operator !=(BigInteger a, BigInteger b) {
        return !(a == b);
    }

    public override bool Equals(object obj) {
        BigInteger other = obj as BigInteger;
        return !ReferenceEquals(other, null) && other.value == value;
    }

    public override int GetHashCode() {
        return value.GetHashCode();
    }

    public override string ToString() {
        return value.ToString();
    }
}
