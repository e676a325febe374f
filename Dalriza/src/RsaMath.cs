/// <summary>
/// Finds the smallest odd candidate from 5 upward whose gcd with the value, read through IntValue,
/// is 1, and returns it as a BigInteger. The remaining methods each hand straight to the value's
/// modPow, and ModPowMatches compares that result with an expected value using ==.
/// </summary>
public class RsaMath {

    public static BigInteger FindCoprimeStart(BigInteger value) {
        long candidate = 5L;
        while (value.gcd((BigInteger)candidate).IntValue() != 1) {
            candidate += 2L;
        }
        return (BigInteger)candidate;
    }

    public static BigInteger ModPow(BigInteger value, BigInteger exponent, BigInteger modulus) {
        return value.modPow(exponent, modulus);
    }

    public static bool ModPowMatches(BigInteger value, BigInteger exponent, BigInteger modulus, BigInteger expected) {
        return value.modPow(exponent, modulus) == expected;
    }

    public static BigInteger ModPowRaw(BigInteger value, BigInteger exponent, BigInteger modulus) {
        return value.modPow(exponent, modulus);
    }

    public static BigInteger ModPowDirect(BigInteger value, BigInteger exponent, BigInteger modulus) {
        return value.modPow(exponent, modulus);
    }
}
