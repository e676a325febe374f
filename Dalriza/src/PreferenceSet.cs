using System;

/// <summary>
/// The user's registration, read from a stored LicenseToken: whether it is valid, temporary or
/// purchased, its edition, owner and build key, and the days a temporary one has left.
/// </summary>
public class PreferenceSet
{
	/// <summary>
	/// The slot the registration is stored in.
	/// </summary>
	public const int StorageId = 0;
	/// <summary>
	/// How long the temporary registration of a new user lasts.
	/// </summary>
	public const int TemporaryDays = 30;

	LicenseToken token;

	internal PreferenceSet(LicenseToken token)
	{
		this.token = token;
	}

	/// <summary>
	/// The registration serialized in the text; none when the text holds none.
	/// </summary>
	public PreferenceSet(string text) : this(LicenseToken.Parse(text))
	{
	}

	/// <summary>
	/// A stored, verified registration; a temporary one only from the day it was made until it
	/// expires, so a clock set back before that day does not make it valid.
	/// </summary>
	public bool IsValid()
	{
		if (token == null || !token.IsVerified)
		{
			return false;
		}
		if (IsTemporary())
		{
			return DateTime.Now.Ticks >= token.CreatedTicks && DateTime.Now.Ticks < token.ExpiryTicks;
		}
		return true;
	}

	public bool IsActivated()
	{
		return token != null && token.IsActivated;
	}

	/// <summary>
	/// The support period of the registration has not ended.
	/// </summary>
	public bool IsCurrent()
	{
		return token != null && token.Support.DateTime >= DateTime.Now;
	}

	public int GetEdition()
	{
		return token != null ? token.ValidationCode : 0;
	}

	public string GetOwnerName()
	{
		return token != null ? token.Owner : string.Empty;
	}

	/// <summary>
	/// No registration, or one without a purchased key.
	/// </summary>
	public bool IsTemporary()
	{
		return token == null || !token.HasFormatVersion;
	}

	/// <summary>
	/// Whole days, rounded up, until a temporary registration expires; 0 or less once it has.
	/// </summary>
	public int DaysLeft()
	{
		if (token == null)
		{
			return 0;
		}
		return (int)Math.Ceiling(new TimeSpan(token.ExpiryTicks - DateTime.Now.Ticks).TotalDays);
	}

	/// <summary>
	/// The build key the registration was made for.
	/// </summary>
	public int GetBuildKey()
	{
		return token != null ? token.Revision : 0;
	}

	/// <summary>
	/// Gives a new user a temporary registration of TemporaryDays for the build, stores it and
	/// returns it as read back from the store. Null when a registration is stored already, so no
	/// second temporary one is ever made, or when it could not be stored.
	/// </summary>
	public static PreferenceSet CreateTemporary(int buildKey)
	{
		if (LicenseToken.LoadFromDisk(StorageId) != null)
		{
			return null;
		}
		LicenseToken created = new LicenseToken();
		DateTime now = DateTime.Now;
		created.CreatedTicks = now.Ticks;
		created.IssuedTicks = now.Ticks;
		created.ExpiryTicks = now.AddDays(TemporaryDays).Ticks;
		created.Revision = buildKey;
		created.Checksum = StorageId;
		if (!created.SaveToDisk())
		{
			return null;
		}
		return new PreferenceSet(LicenseToken.LoadFromDisk(StorageId));
	}
}
