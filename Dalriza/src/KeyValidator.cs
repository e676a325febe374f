using System;

/// <summary>
/// Reads the key payload of a purchased registration: its kind, key number and edition.
/// </summary>
/// <remarks>
/// A payload is accepted only when its signature verifies against the maker's public key. That key
/// is not part of this source, so no payload verifies and every purchased registration is refused;
/// only temporary registrations (LicenseToken.LicenseType 0) can be valid.
/// </remarks>
sealed class KeyValidator
{
	byte[] payload;

	internal KeyValidator(byte[] payload)
	{
		this.payload = payload ?? new byte[0];
	}

	/// <summary>
	/// True when the payload's signature verifies; never, without the maker's public key.
	/// </summary>
	internal bool cvc()
	{
		return false;
	}

	/// <summary>
	/// The kind of key: the payload's first byte.
	/// </summary>
	internal int b()
	{
		return payload.Length > 0 ? payload[0] : 0;
	}

	/// <summary>
	/// The key number: the 16 bits after the kind.
	/// </summary>
	internal int a()
	{
		return payload.Length > 2 ? BitConverter.ToUInt16(payload, 1) : 0;
	}

	/// <summary>
	/// The edition the key was sold for: the byte after the key number.
	/// </summary>
	internal int cve()
	{
		return payload.Length > 3 ? payload[3] : 0;
	}
}
