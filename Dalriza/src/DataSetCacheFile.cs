/*
 * Stores a DataSet in a file made of a StoreHeader, a header block of dates, revision and password
 * data, and a payload written by DataSetSerializer, optionally encrypted with RijndaelManaged.
 * Open reads only the header fields and remembers the path. Load then reopens that path, reads the
 * header again, checks the password check value, and reads the payload, so Load depends on a
 * successful Open for both the path and the version it passes on. The file also holds an exception
 * type whose message carries a description, and TypeRegistry, which keeps static tables mapping
 * names to IFieldSerializer classes.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Reflection;

/// <summary>
/// A data set stored in a file behind a header, with an optionally encrypted payload
/// </summary>
public class DataSetCacheFile
{
	public DataSetCacheFile()
	{
		formulaSet = null;

		creationDate = DataRecord.MinimalTime;
		lastAccessDate = DataRecord.MinimalTime;
		signature = 0;
		isPasswordProtected = false;
		docPassword = null;
	}

	/// <summary>
	/// Read the header of the file at the given path and remember the path.
	/// </summary>
	/// <param name="path"></param>
	/// <returns>False if the file is missing or of another format</returns>
	public virtual bool Open(string path)
	{
		if (File.Exists(path))
		{
			// The stream is closed in finally, so a format mismatch that returns early inside try
			// still releases the file.
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);

			try
			{
				StoreHeader hb = new StoreHeader();
				IStreamSerializer cb = hb.LoadBinary(fs);

				// On a mismatch the method returns false with path left as it was.
				if (!hb.GetStoreId().Equals(formatId))
					return false;

				// versionNativeCode is set only here, and Load passes it to the serializer, so a
				// Load without a prior Open uses version 0.
				versionNativeCode = hb.GetVersion();

				byte[] cdata = (byte[])cb.Load(fs);
				MemoryStream mschemaBuffer = new MemoryStream(cdata);
				BinaryReader brSchemaBuffer = new BinaryReader(mschemaBuffer);
				// This is the same leading Int32 that SaveWithEncryption writes before the header
				// block.
				int clen = brSchemaBuffer.ReadInt32();
			
				byte[] header = AppInfo.ReverseFillRight(cdata, clen, true, 4);
				mschemaBuffer = new MemoryStream(header);
				brSchemaBuffer = new BinaryReader(mschemaBuffer);
				// Fields are read in the order SaveWithEncryption writes them: creation ticks,
				// last access ticks, revision, protection flag and then, if protected, the
				// password string.
				creationDate = new DateTime(brSchemaBuffer.ReadInt64());
				lastAccessDate = new DateTime(brSchemaBuffer.ReadInt64());
				signature = brSchemaBuffer.ReadInt32();
				isPasswordProtected = brSchemaBuffer.ReadBoolean();
				if (isPasswordProtected)
				{
					docPassword = brSchemaBuffer.ReadString();
				}
				brSchemaBuffer.Close();

				this.path = path;
			}
			finally
			{
				fs.Close();
			}
		} 
		else 
		{
			this.path = null;
			return false;
		}

		return true;
	}

	public bool LoadDefault() 
	{
		return Load(0, false);
	}

	/// <summary>
	/// Load the data set from the opened file.
	/// </summary>
	/// <returns>False if the file is missing, of another format or the hash does not match</returns>
	public virtual bool Load(long docPasswordHash, bool encodeHeaderOnly)
	{
		formulaSet = null;
		// Clears the passphrase first; it is set again only if the header is password protected.
		SetPassphrase(string.Empty);

		if (path != null && File.Exists(path))
		{
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			try
			{
				StoreHeader hb = new StoreHeader();
				IStreamSerializer cb = hb.LoadBinary(fs);

				if (!hb.GetStoreId().Equals(formatId))
					return false;

				byte[] cdata = (byte[])cb.Load(fs);
				MemoryStream mschemaBuffer = new MemoryStream(cdata);
				BinaryReader brSchemaBuffer = new BinaryReader(mschemaBuffer);
				int clen = brSchemaBuffer.ReadInt32();
			
				byte[] header = AppInfo.ReverseFillRight(cdata, clen, true, 4);
				mschemaBuffer = new MemoryStream(header);
				brSchemaBuffer = new BinaryReader(mschemaBuffer);
				creationDate = new DateTime(brSchemaBuffer.ReadInt64());
				lastAccessDate = new DateTime(brSchemaBuffer.ReadInt64());
				signature = brSchemaBuffer.ReadInt32();
				// A local flag is used here, so isPasswordProtected keeps the value read by Open.
				bool passProtected = brSchemaBuffer.ReadBoolean();
				Stream usableStream = fs;
				if (passProtected)
				{
					docPassword = brSchemaBuffer.ReadString();

					long encPassV = brSchemaBuffer.ReadInt64();
					// A wrong hash returns false before any payload is read, which leaves
					// formulaSet null and makes GetDataSet return null.
					if (encPassV != DeriveKey(docPasswordHash)) 
					{
						return false;
					}

					int byteCount = brSchemaBuffer.ReadInt32();
					byte[] PasswordData = brSchemaBuffer.ReadBytes(byteCount);
					// The header stores the raw key. Applying the same ApplyKey transform as Save
					// rebuilds the key that actually encrypted the payload.
					PasswordData = ApplyKey(PasswordData, docPasswordHash);
				
					int ivByteCount = brSchemaBuffer.ReadInt32();
					byte[] ivBuffer = brSchemaBuffer.ReadBytes(ivByteCount);

					RijndaelManaged aes = new RijndaelManaged();
					ICryptoTransform decryptor = aes.CreateDecryptor(PasswordData, ivBuffer);
					// The payload follows the header in the same FileStream, so decryption
					// continues from the current position.
					usableStream = new CryptoStream(fs, decryptor, CryptoStreamMode.Read);
				}
				brSchemaBuffer = new BinaryReader(usableStream);
				formulaSet = new DataSetSerializer();
				formulaSet.Load(versionNativeCode, brSchemaBuffer, encodeHeaderOnly);
			}
			finally
			{
				fs.Close();
			}
		} 
		else 
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Save the data set without encryption.
	/// </summary>
	/// <param name="strm">The stream to save to</param>
	/// <param name="myDocs">The data set to save</param>
	public void Save(Stream strm, DataSet myDocs)
	{
		// Writes a plain payload: no key, IV or password fields go into the header.
		this.SaveWithEncryption(strm,
			myDocs,
			false, 0, null);
	}

	/// <summary>
	/// Save a DataSet at the given stream
	/// </summary>
	/// <param name="strm">Destination stream</param>
	/// <param name="myDocs">The data set to save</param>
	/// <param name="passProtected">True if we want to encrypt the payload</param>
	/// <param name="docPasswordHash">A code for the password which does not contain the original password itself</param>
	/// <param name="docPassword">Not stored: the header keeps an empty string in the password's place</param>
	public void SaveWithEncryption(Stream strm,
		DataSet myDocs,
		bool passProtected, long docPasswordHash, string docPassword)
	{
		StoreHeader hb = new StoreHeader(formatId, 0);
			
		IStreamSerializer cbSchema = hb.SaveBinary(strm);
		
		MemoryStream mheaderBuffer = new MemoryStream();
		BinaryWriter bwHeaderBuffer = new BinaryWriter(mheaderBuffer);
		// The model version is written first and also passed to ReverseFillRight as its length
		// argument; Load reads it back as clen.
		int len = FormatInfo.GetModelVersion();
		bwHeaderBuffer.Write(len);

		MemoryStream mschemaBuffer = new MemoryStream();
		BinaryWriter bwSchemaBuffer = new BinaryWriter(mschemaBuffer);
		
		bwSchemaBuffer.Write(creationDate.Ticks);
		bwSchemaBuffer.Write(lastAccessDate.Ticks);
		bwSchemaBuffer.Write(signature);
		bwSchemaBuffer.Write(passProtected);

		Stream usableStream = strm;

		RijndaelManaged aes = null;

		if (passProtected)
		{
			// An empty string is written where Load reads the password, so no password text is
			// saved.
			bwSchemaBuffer.Write(string.Empty);

			bwSchemaBuffer.Write(DeriveKey(docPasswordHash));
			
			aes = new RijndaelManaged();
			aes.GenerateKey();
			aes.GenerateIV();
			
			// The key is written before it is transformed; the encryptor below uses the
			// transformed key, and Load repeats the transform on the stored bytes.
			bwSchemaBuffer.Write(aes.Key.Length);
			bwSchemaBuffer.Write(aes.Key);
			bwSchemaBuffer.Write(aes.IV.Length);
			bwSchemaBuffer.Write(aes.IV);

			aes.Key = ApplyKey(aes.Key, docPasswordHash);
			bwSchemaBuffer.Close();
			mschemaBuffer.Close();
		}
		
		// ToArray still works on a closed MemoryStream, so closing the writer in the protected
		// branch does not lose the bytes.
		byte[] buffer = AppInfo.ReverseFillRight(mschemaBuffer.ToArray(), len, true);
		bwHeaderBuffer.Write(buffer);

		bwHeaderBuffer.Close();
		mheaderBuffer.Close();
		
		cbSchema.Save(strm, mheaderBuffer.ToArray());

		if (passProtected)
		{
			// The CryptoStream is created only after the header is saved, so the header stays
			// unencrypted and Load can read it directly.
			usableStream= new CryptoStream(strm, aes.CreateEncryptor(), CryptoStreamMode.Write);
		}

		BinaryWriter bwPayload = new BinaryWriter(usableStream);
		DataSetSerializer mf = new DataSetSerializer();
		mf.Save(bwPayload, myDocs);
		bwPayload.Flush();
		
		// FlushFinalBlock writes the last padded block. Closing the CryptoStream also closes strm,
		// while a plain save leaves strm open for the caller.
		if (usableStream is CryptoStream) 
		{
			((CryptoStream)usableStream).FlushFinalBlock();
			usableStream.Flush();
			usableStream.Close();
		}
		else 
		{
			usableStream.Flush();
		}
	}

	public static long ComputeFileHash(string loadPath, string usagePassword)
	{
		// The result depends only on usagePassword; loadPath is not read.
		return AppInfo.CalculatePassTotal(usagePassword);
	}
	
	/// <summary>
	/// Turns the eight bytes of the hash into a long.
	/// </summary>
	/// <param name="hash"></param>
	/// <returns></returns>
	protected static long DeriveKey(long hash)
	{
		byte[] inp = new byte[8];
		long msk = 255;
		for (int i = 0; i<8; i++) 
		{
			// Each step masks one byte and shifts it down. For hash 0x0102 this gives inp[0] =
			// 0x02 and inp[1] = 0x01, with the remaining bytes zero.
			inp[i] = (byte)((hash & msk) >> (8 * i));
			msk <<= 8;
		}
		return AppInfo.GetInt64FromBytes(inp);
	}

	/// <summary>
	/// Adds the bytes of the hash to the data, byte by byte, modulo 255.
	/// </summary>
	/// <param name="rawData"></param>
	/// <param name="hash"></param>
	/// <returns></returns>
	protected static byte[] ApplyKey(byte[] rawData, long hash)
	{
		byte[] eightBytes = new byte[8];
		long msk = 255;
		for (int i = 0; i<8; i++) 
		{
			eightBytes[i] = (byte)((hash & msk) >> (8 * i));
			msk <<= 8;
		}

		for (int i = 0; i<rawData.Length; i++) 
		{
			// Changes rawData in place and returns the same array. Example: a data byte of 200
			// plus a hash byte of 100 gives 300 % 255 = 45.
			rawData[i] = (byte)((rawData[i] + eightBytes[i % eightBytes.Length]) % 255);
		}
		return rawData;
	}

	public int GetVersion()
	{
		return versionNativeCode;
	}

	public bool IsPasswordProtected()
	{
		return isPasswordProtected;
	}

	public string GetPassphrase()
	{
		return docPassword;
	}

	public void SetPassphrase(string v)
	{
		docPassword = v;
	}

	public DataSet GetDataSet()
	{
		if (formulaSet != null)
		{
			return formulaSet.GetDataSet();
		}
		return null;
	}

	public DateTime GetCreatedAt()
	{
		return creationDate;
	}

	public void SetCreatedAt(DateTime v)
	{
		creationDate = v;
	}

	public DateTime GetModifiedAt()
	{
		return lastAccessDate;
	}

	public void SetModifiedAt(DateTime v)
	{
		lastAccessDate = v;
	}

	public int GetRevision()
	{
		return signature;
	}

	public void SetRevision(int v)
	{
		signature = v;
	}

	public bool IsVersionUnknown()
	{
		// Also true before Open, since the version starts at 0.
		return GetVersion() <= 0;
	}

	/// <summary>
	/// The format id that Save writes and that Open and Load compare against the file's store id.
	/// </summary>
	protected static readonly System.Guid formatId = new System.Guid(StringDecryptor.Decrypt("ᓤᒪᒞᒟᒞᒛᒜᒛᒭᒖᒪᒬᒠᒯᒖᒝᒜᒟᒛᒖᒪᒯᒢᒠᒖᒯᒟᒡᒠᒞᒙᒯᒪᒛᒡᒭᒮᓦ"));

	// Encryption
	private bool isPasswordProtected;
	private string docPassword;

	// Headers
	private string path = null;
	private int versionNativeCode;
	private DateTime creationDate;
	private DateTime lastAccessDate;
	private int signature;

	// Our DataSet
	private DataSetSerializer formulaSet;
}

/// <summary>
/// The base receives a fixed category text, and Message appends desc to the base message through a
/// format string.
/// </summary>
public class NamedEntryException : ReportErrorBase
{
	public NamedEntryException(INamedItem item, string message, string desc) : base(StringDecryptor.Decrypt("ᒾᓗᓔᓗᓘᓠᓗᒉᒮᓕᓎᓖᓎᓗᓝᒉᒽᓢᓙᓎ"), item, message)
	{
		this.desc = desc;
	}

	public override string Message 
	{
		get
		{
			return base.Message + string.Format(StringDecryptor.Decrypt("ᑳᒾᓗᓔᓗᓘᓠᓗᒉᒽᓢᓙᓎᒣᓤᒙᓦ"), desc);
		}
	}

	public string Getdesc() 
	{
		return this.desc;
	}
	string desc = string.Empty;
}

/// <summary>
/// Maps names to the serializer types found in registered assemblies
/// </summary>
public class TypeRegistry
{
	public TypeRegistry()
	{
	}

	public static bool IsRegistered(System.Reflection.Assembly model)
	{
		return registeredAssemblies.Contains(model.FullName);
	}

	public static void RegisterAssembly(System.Reflection.Assembly model, KeyResolver type)
	{
		// An assembly already recorded by full name is not scanned again. UnregisterAssembly
		// removes only that name, so the lookup entries it added stay in place.
		if (registeredAssemblies.Contains(model.FullName))
			return;

		registeredAssemblies[model.FullName] = true;

		Type baseType = typeof(IFieldSerializer);

		foreach (Type docType in model.GetTypes())
		{
			// Only concrete classes that implement IFieldSerializer and carry StoreClassAttribute
			// are mapped; a later mapping under the same key replaces an earlier one.
			if (baseType.IsAssignableFrom(docType) && docType.IsClass && !docType.IsAbstract)
			{
				object[] attributes = docType.GetCustomAttributes(typeof(StoreClassAttribute), false);
				if (attributes.Length > 0)
				{
					StoreClassAttribute dt = (StoreClassAttribute)attributes[0];

					if (dt.HasRecordID)
					{
						lookup[dt.RecordID] = docType;
					}
					else if (type != null)
					{
						// Without a record id, the key comes from the resolver applied to
						// SortOrder. When no resolver is given, the type is not mapped.
						lookup[type(dt.SortOrder)] = docType;
					}
				}
			}
		}
	}

	public static void ScanAssemblyTypes(System.Reflection.Assembly model, KeyResolver type)
	{
		Type baseType = typeof(IFieldSerializer);

		foreach (Type docType in model.GetTypes())
		{
			if (baseType.IsAssignableFrom(docType) && docType.IsClass && !docType.IsAbstract)
			{
				docType.GetCustomAttributes(typeof(StoreClassAttribute), false);
			}
		}
	}

	public static void UnregisterAssembly(System.Reflection.Assembly model) 
	{
		registeredAssemblies.Remove(model.FullName);
	}

	public virtual IFieldSerializer CreateInstance(string name)
	{
		// A Hashtable returns null for a missing key, so an unknown name reaches the throw below.
		// Passing true to CreateInstance allows a non-public parameterless constructor.
		Type type = lookup[name] as Type;
		if (type != null)
		{
			return Activator.CreateInstance(type, true) as IFieldSerializer;
		}
		else throw new System.ArgumentException(name + StringDecryptor.Decrypt("ᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍ"), StringDecryptor.Decrypt("ᓜᓎᓛᓒᓊᓕᓒᓣᓊᓝᓒᓘᓗᒽᓢᓙᓎᒷᓊᓖᓎ"));
	}

	public static void Register(string name, Type docType)
	{
		lookup[name] = docType;
	}

	public delegate string KeyResolver(int index);

	/// <summary>
	/// Both tables are static, so every TypeRegistry instance and every registered assembly share
	/// one name space.
	/// </summary>
	static private Hashtable lookup = new Hashtable();
	static private Hashtable registeredAssemblies = new Hashtable();
}
