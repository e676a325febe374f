/*
 * Holds license data and converts it to and from a base64 string of fixed binary layout: an 8-byte
 * checksum, a one-byte value, then a body transformed through AppInfo helpers. Deserialize checks
 * the checksum, recovers the body, reads the fields in the same order Serialize writes them, then
 * validates them. It marks the token verified only when every check passes and records a status
 * code for the first failure. The Load and Save pairs move the serialized string through different
 * AppInfo storage helpers, and the Disk and Remote pairs also pass it through an AppInfo
 * transform.
 */
using System;
using System.IO;

/** <summary>
 * ライセンス情報のシリアライズオブジェクト
 * </summary>
 */
sealed class LicenseToken
{
	int formatVersion = 2;
	byte licenseType;
	int nonce;
	long createdTicks = 0;
	long issuedTicks = 0;
	long expiryTicks = 0;
	int revision = 0;
	int checksum = 0;
	long dataHash = 0;
	/// <summary>
	/// -100 until Deserialize reads a stored value or a failed check sets one.
	/// </summary>
	int statusCode = -100;
	Timestamp activation = new Timestamp();
	bool available = true;
	ushort sizeLimit = 150;
	Timestamp maintenance = new Timestamp();
	byte[] payload = new byte[1];
	bool activated;
	Timestamp support = new Timestamp();
	string owner = string.Empty;

	string organization = string.Empty;
	string contact = string.Empty;

	bool verified;
	int validationCode;
	int validationFlags;

	/// <summary>
	/// コンストラクタです。
	/// </summary>
	internal LicenseToken()
	{
		nonce = FormatInfo.a();
	}

	/// <summary>
	/// コンストラクタです。
	/// </summary>
	/// <param name="wInput"></param>
	internal LicenseToken(bool wInput)
	{
		verified = wInput;
		nonce = FormatInfo.a();
	}

	/** <summary>
	 * 文字列にシリアライズされたオブジェクトから情報をロードします。
	 * </summary>
	 * <returns>
	 * ロードされたオブジェクト
	 * </returns>
	 */
	internal static LicenseToken Parse(string input)
	{
		// A null input gives null; any other bad input still returns a token, but with IsVerified
		// false.
		if (input == null)
		{
			return null;
		}

		LicenseToken fj = new LicenseToken();
		fj.Deserialize(input);

		return fj;
	}

	/** <summary>
	 * 文字列にシリアライズされたオブジェクトから情報をロードします。
	 * </summary>
	 */
	internal void Deserialize(string input)
	{
		try
		{
			byte[] iBuf = StringUtil.FromBase64OrNull(input);

			if (iBuf != null && iBuf.Length > 0)
			{
				{
					// Only the first 8 bytes, the stored checksum, are read here. An input shorter
					// than 9 bytes throws when byte 8 is read, and the catch below leaves the
					// token unverified.
					MemoryStream ms = new MemoryStream(iBuf, 0, 8);
					BinaryReader br = new BinaryReader(ms);
					
					long cksum = br.ReadInt64();
					
					// 埋込み値を読み込む
					int cklen = iBuf[8];
					long ckcksum = AppInfo.cyg(iBuf, 8);
					if (cksum != ckcksum) 
					{
						// チェックサムエラー
						SetStatusCode(9);
						return;
					}
					byte[] cbuf = AppInfo.ReverseFillRight(iBuf, cklen, true, 9);
					if (cbuf == null) 
					{
						// 復号エラー
						SetStatusCode(10);
						return;
					}

					dataHash = AppInfo.a(cbuf);

					ms = new MemoryStream(cbuf);
					br = new BinaryReader(ms);

					// The read order must match Serialize field for field, because the binary
					// layout has no field tags.
					formatVersion = br.ReadInt32();
					LicenseType = br.ReadByte();

					Activation = new Timestamp(br.ReadInt64());
					available = br.ReadBoolean();
					Nonce = br.ReadInt32();
					SizeLimit = br.ReadUInt16();
					Maintenance = new Timestamp(br.ReadInt64());
					CreatedTicks = br.ReadInt64();
					IssuedTicks = br.ReadInt64();
					ExpiryTicks = br.ReadInt64();
					Checksum = br.ReadInt32();
					Revision = br.ReadInt32();
					// Format version 2 stores a ushort payload length before the payload; any
					// other version is read with a fixed 15-byte payload.
					if (FormatVersion == 2) {
						ushort cLen = br.ReadUInt16();
						Payload = br.ReadBytes((int)cLen);
					} else {
						Payload = br.ReadBytes(15);
					}
					IsActivated = br.ReadBoolean();
					Support = new Timestamp(br.ReadInt64());
					statusCode = br.ReadInt32();

					this.owner = br.ReadString();
					this.organization = br.ReadString();
					this.contact = br.ReadString();

					// A token marked unavailable keeps the status code stored with it and stays
					// unverified.
					if (!IsAvailable)
					{
						// 無効化された
						SetStatusCode(statusCode);
						return;
					}

					// When LicenseType is above 0, the payload is checked with KeyValidator.
					// Status 12 is set when it is rejected, or when its b() is not 2 unless legacy
					// formats are allowed. Status 13 is set when its a() differs from the low 16
					// bits of Checksum; for Checksum 0x12345678 it must equal 0x5678.
					if (HasFormatVersion)
					{
						KeyValidator exp = new KeyValidator(Payload); //ch17729
						if (!exp.cvc()) //ch17729
						{
							SetStatusCode(12);
							return;
						}
								
						if (!allowLegacy && (exp.b() != 2))//ch17729
						{
							SetStatusCode(12);
							return;
						}

						if (exp.a() != (Checksum & 0xffff))//ch17729
						{
							SetStatusCode(13);
							return;
						}

						validationCode = exp.cve();

						if (IsActivated)
						{
							if (Support.DateTime < DateTime.Now)
							{
								SetStatusCode(14);
								return;
							}
						}
					}
					else
					{
						// With LicenseType 0 there is no payload check; a zero CreatedTicks gives
						// status 4.
						if (CreatedTicks == 0)
						{
							SetStatusCode(4);
							return;
						}
						if (IsActivated)
						{
							// Status 14 means an activated token whose Support date has passed.
							if (Support.DateTime < DateTime.Now)
							{
								SetStatusCode(14);
								return;
							}
						}

					}

					// Reached only when every check has passed; any exception above returns with
					// verified unchanged.
					MarkVerified();
				}
			}
		}
		catch (Exception e)
		{
			// 失敗
		}
	}

	/** <summary>
	 * オブジェクトから文字列にシリアライズします。
	 * </summary>
	 */
	internal string Serialize()
	{
		MemoryStream mStream = new MemoryStream(53);
		BinaryWriter bw = new BinaryWriter(mStream);

		ErrorHandler.VerifyCaller();

		bw.Write((int)FormatVersion);
		bw.Write((byte)LicenseType);
		bw.Write((long)Activation.MSec);
		bw.Write((bool)IsAvailable);
		bw.Write((int)Nonce);
		bw.Write((ushort)SizeLimit);
		bw.Write((long)Maintenance.MSec);
		bw.Write((long)CreatedTicks);
		bw.Write((long)IssuedTicks);
		bw.Write((long)ExpiryTicks);
		bw.Write((int)Checksum);
		bw.Write((int)Revision);
		bw.Write((ushort)payload.Length);
		bw.Write((byte[])Payload);
		bw.Write((bool)IsActivated);

		bw.Write((long)Support.MSec);
		bw.Write((int)statusCode);
		bw.Write((string)owner);
		bw.Write((string)organization);
		bw.Write((string)contact);
		bw.Close();

		byte[] mBuf = mStream.ToArray();
		// The transform value is taken modulo 255, so it lies between 0 and 254 and fits the
		// single byte written before the body.
		byte cksumvl = (byte)((Math.Abs(FormatInfo.a(255))) % 255);
		dataHash = AppInfo.a(mBuf);
		byte[] ckbuf = AppInfo.ReverseFillRight(mBuf, cksumvl, true);
		long cksum = AppInfo.a(cksumvl, ckbuf);
		mStream = new MemoryStream();
		bw = new BinaryWriter(mStream);
		bw.Write(cksum);
		bw.Write((byte)cksumvl);
		// Output layout: the 8-byte checksum, the one-byte value, then the transformed body, all
		// base64-encoded.
		bw.Write(ckbuf, 0, ckbuf.Length);
		bw.Close();
		mBuf = mStream.ToArray();
		return StringUtil.ToBase64(mBuf);
	}

	internal void SetStatusCode(int reason)
	{
		// Clears verified and records why; the status is serialized with the token.
		verified = false;
		statusCode = reason;
	}

	internal void MarkUnavailable(int reason)
	{
		// Clears available, which Serialize writes and Deserialize checks, so the token fails on
		// every later load with this reason.
		available = false;
		statusCode = reason;
	}

	/** <summary>
	 * オブジェクトをファイルから読み込みます。
	 * </summary>
	 */
	internal static LicenseToken LoadFromStorage(int id)
	{
		string file = AppInfo.a(StringDecryptor.Decrypt("ᒵᒴᒗᓔᓎᓢᒛ"), id);
		return Parse(file);
	}

	/** <summary>
	 * オブジェクトをファイルに書き込みます。
	 * </summary>
	 */
	internal bool SaveToStorage()
	{
		string data = Serialize();
		return AppInfo.a(StringDecryptor.Decrypt("ᒵᒴᒗᓔᓎᓢᒛ"), data, Checksum);
	}

	/** <summary>
	 * 指定ファイルから読み込みます。
	 * </summary>
	 */
	internal static LicenseToken LoadFromCache(int id)
	{
		string file = AppInfo.b(StringDecryptor.Decrypt("ᒵᒴᒗᓔᓎᓢᒛ"), id);
		return Parse(file);
	}

	/** <summary>
	 * 指定ファイルへ書き込みます。
	 * </summary>
	 */
	internal bool SaveToCache()
	{
		string data = Serialize();
		return AppInfo.b(StringDecryptor.Decrypt("ᒵᒴᒗᓔᓎᓢᒛ"), data, Checksum);
	}

	/// <summary>
	/// encrypt された文字列からオブジェクトを読み込みます。
	/// </summary>
	internal static LicenseToken LoadFromDisk(int id)
	{
		string input = AppInfo.cyl(id);
		if (input != null)
		{
			//暗号化された文字列を デコード
			input = AppInfo.c(input, true);
			//文字列から LicenseToken オブジェクトを生成
			return Parse(input);
		}

		return null;
	}

	/// <summary>
	/// 現在のオブジェクトを文字列にシリアライズし、暗号化した文字列を保存し
	/// ます。
	/// </summary>
	internal bool SaveToDisk()
	{
		//現在のオブジェクトを文字列にシリアライズ
		string data = Serialize();
		if (data != null)
		{
			//暗号化
			data = AppInfo.c(data, false);
			return AppInfo.cyr(data, Checksum);
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// encrypt された文字列からオブジェクトを読み込みます。
	/// </summary>
	internal static LicenseToken LoadFromRemote(int id)
	{
		string input = AppInfo.cym(id);
		if (input != null)
		{
			//暗号化された文字列を デコード
			input = AppInfo.b(input, true);
			//文字列から LicenseToken オブジェクトを生成
			return Parse(input);
		}

		return null;
	}

	/// <summary>
	/// 現在のオブジェクトを文字列にシリアライズし、暗号化した文字列を保存し
	/// ます。
	/// </summary>
	internal bool SaveToRemote()
	{
		//現在のオブジェクトを文字列にシリアライズ
		string data = Serialize();
		if (data != null)
		{
			//暗号化
			data = AppInfo.b(data, false);
			return AppInfo.c(data, Checksum);
		}
		else
		{
			return false;
		}
	}

	internal bool MatchesChecksum(string value)
	{
		// Compares the value converted by AppInfo.cxx with CreatedTicks.
		long lVal = AppInfo.cxx(value);
		if (lVal == CreatedTicks)
		{
			return true;
		}

		return false;
	}

	internal void ExtendExpiry(System.DateTime value)
	{
		// Marks the token activated with the new Support date, and immediately sets status 14 if
		// that date has already passed.
		IsActivated = true;
		Support.DateTime = value;
		if (DateUtil.Now > value)
		{
			SetStatusCode(14);
		}
	}
	internal static void AllowLegacyFormat()
	{
		// Static, so once called it applies to every token for the life of the process.
		allowLegacy = true;
	}
	private void MarkVerified() {
		verified = true;
	}
	internal bool IsVerified { get { return verified; } }
	internal int FormatVersion { get { return formatVersion; } }
	internal byte LicenseType { get { return licenseType; } set { licenseType = value; } }
	/// <summary>
	/// A LicenseType above 0 selects the KeyValidator path in Deserialize.
	/// </summary>
	internal bool HasFormatVersion { get { return (LicenseType > 0); } }
	internal void SetLicenseFlag(bool value)
	{
		if (value)
		{
			LicenseType = (byte)1;
		}
		else
		{
			LicenseType = (byte)0;
		}
	}
	internal int Nonce { get { return nonce; } set { nonce = value; } }
	internal Timestamp Activation { get { return activation; } set {
		this.activation = value; } }
	internal long CreatedTicks { get { return createdTicks; } set {
		createdTicks = value; } }
	internal long IssuedTicks { get { return issuedTicks; } set {
		issuedTicks = value; } }
	internal long ExpiryTicks { get { return expiryTicks; } set {
		expiryTicks = value; } }
	internal int Revision { get { return revision; } set {
		revision = value; } }
	internal int Checksum { get { return checksum; } set {
		checksum = value; } }
	internal long DataHash { get { return dataHash; } }
	internal bool IsAvailable { get { return available; } }
	internal ushort SizeLimit { get { return sizeLimit; } set {
		sizeLimit = value; } }
	internal Timestamp Maintenance { get { return maintenance; } set {
		maintenance = value; } }
	internal byte[] Payload
	{
		get
		{
			return payload;
		}
		set
		{
			// A null payload becomes a one-byte array; any other value is copied into a new array.
			if (value == null)
			{
				payload = new byte[1];
			}
			else
			{
				payload = new byte[value.Length];
				Array.Copy(value, 0, payload, 0, value.Length);
			}
		}
	}
	internal bool IsActivated { get { return activated; } set {
		activated = value; } }
	internal Timestamp Support { get { return support; } set {
		support = value; } }
	internal string Owner { get { return owner; } set {
		owner = value; } }
	internal string Organization { get { return organization; } set {
		organization = value; } }
	internal string Contact { get { return contact; } set {
		contact = value; } }
	internal int ValidationCode { get { return validationCode; } set { //ch17729
		validationCode = value; } }
	internal int ValidationFlags { get { return validationFlags; } set {
		validationFlags = value; } }
	static bool allowLegacy;
}
