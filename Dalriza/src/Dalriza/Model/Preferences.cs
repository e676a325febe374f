/*
 * Stores preferences as a tree, where slash-separated keys pass through nested sub-preference
 * objects down to a table of named, typed values. The public string-key methods split the key and
 * recurse through the protected array-based overloads, creating intermediate nodes only when
 * setting. The whole tree can be written and read as XML through the IFieldSerializer members, or
 * as binary behind a store header whose id is checked on load. Every change sets a dirty flag and
 * raises Modified. Successful loads and Write clear the flag on the whole tree, while a read that
 * hit bad entries leaves it set.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;
using System.Text;
using Dalriza.Model.Persistence;

namespace Dalriza.Model {
  [Serializable]
  [PersistentClass("{0DE31126-CF96-4aa9-933C-8E6F0D666E6A}", 1, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
  [StoreClass("Dalriza.Model.Preferences")]
  public class Preferences : IFieldSerializer {
    public const int cPreferencesStoreVersion = 0;
    public const int cPreferencesVersion = 1;
    /// <summary>
    /// Written into the binary store header by SaveBinary and compared by LoadBinary, which throws
    /// PersistenceException on any other id.
    /// </summary>
    public static readonly Guid cPreferencesStoreID = new Guid(StringDecryptor.Decrypt("ᓤᒫᒢᒯᒫᒟᒡᒮᒬᒖᒜᒭᒪᒟᒖᒝᒠᒙᒜᒖᒢᒠᒬᒝᒖᒭᒜᒢᒢᒪᒭᒟᒞᒬᒜᒞᒠᓦ"));
    /// <summary>
    /// Splits keys into path segments: "a/b/c" walks sub-preference "a", then "b", and names the
    /// value "c" there.
    /// </summary>
    public const char cPathSeparator = '/';
    public const String cSerilizationType = "Dalriza.Model.Preferences";

    /// <summary>
    /// Name under which this node sits in its parent's mSubPreferences; the root has none, and a
    /// child whose key is null is skipped on write and dropped on read.
    /// </summary>
    [PersistedField("Key", 0)]
    private string mKey;

    /// <summary>
    /// Leaf values of this node, keyed by name and holding NameValuePair entries; a later entry
    /// with the same name replaces the earlier one.
    /// </summary>
    [Persisted]
    [PersistedField("Values", 0)]
    [ElementType(typeof(HashtableObjectStore))]
      private System.Collections.Hashtable mNameValuePairs
        = new System.Collections.Hashtable();
    /// <summary>
    /// Child nodes keyed by their Key; a name may exist both here and in mNameValuePairs.
    /// </summary>
    [Persisted]
    [PersistedField("SubPreferences", 0)]
    [ElementType(typeof(HashtableObjectStore))]
      private System.Collections.Hashtable mSubPreferences
        = new System.Collections.Hashtable();

    /// <summary>
    /// Dirty state of this node only; IsDirty also consults the children.
    /// </summary>
    private bool mDirtyFlag;
    /// <summary>
    /// Set by IFieldSerializer.Read when any value entry or child failed to read, so the loaders
    /// mark the tree dirty instead of clean.
    /// </summary>
    private bool mReadException;

    public Preferences() {}
    protected Preferences(string key) { mKey = key; }

    /// <summary>
    /// Produces compact XML in memory under the root element name; unlike Write it leaves the dirty
    /// state unchanged, and closing the StringWriter does not discard sb, which is read afterwards.
    /// </summary>
    public string SaveXML() {
      StringBuilder sb = new StringBuilder();
      StringWriter sw = new StringWriter(sb);
      try {
        XmlTextWriter xmlWriter = new XmlTextWriter(sw);
        xmlWriter.Formatting = System.Xml.Formatting.None;

        xmlWriter.WriteStartDocument(true);

        XmlModelWriter writer = new XmlModelWriter(xmlWriter);
        writer.Write(StringDecryptor.Decrypt("ᒭᓊᓝᓊ"), this);

        xmlWriter.WriteEndDocument();
        sw.Flush();
      } finally {
	      sw.Close();
      }
      return sb.ToString();
    }

    /// <summary>
    /// Registers both serializable types by name before reading, then reads the root element into
    /// this instance, replacing its key, values and children.
    /// </summary>
    public void LoadXML(string content) {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(content);

      TypeRegistry.Register(StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒗᒶᓘᓍᓎᓕᒗᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"), typeof(Preferences));
      TypeRegistry.Register(StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒗᒶᓘᓍᓎᓕᒗᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜᒗᒷᓊᓖᓎᒿᓊᓕᓞᓎᒹᓊᓒᓛ"), typeof(Preferences.NameValuePair));
  
      TypeRegistry r=new TypeRegistry();
  
      XmlNodeReader reader = new XmlNodeReader(r);
      INamedItem el = reader.GetElement(new XmlNodeElement(doc), StringDecryptor.Decrypt("ᒭᓊᓝᓊ"));
      reader.ReadElement(this, el);
      
      // A partial read is kept but reported as unsaved by leaving the tree dirty.
      if (!ReadException) {
        ResetDirty();
      } else {
        SetDirty();
      }
    }
    
     /// <summary>
     /// The header chooses the formatter, so the header must be written before the body.
     /// </summary>
     public void SaveBinary(System.IO.Stream s) {
       StoreHeader head = new StoreHeader(cPreferencesStoreID, 0);
       IStreamSerializer formatter = head.SaveBinary(s);
       formatter.Save(s, this);
     }
  
     /// <summary>
     /// Clears first, which raises Modified, so a stream with the wrong store id throws only after
     /// the current contents are gone; binder is applied to the formatter only when given.
     /// </summary>
     public void LoadBinary(System.IO.Stream s, IObjectBinder binder) {
       Clear();
       StoreHeader head = new StoreHeader();
       IStreamSerializer formatter = null;
       formatter = head.LoadBinary(s);
       if (!cPreferencesStoreID.Equals(head.GetStoreId())) {
         throw new PersistenceException(StringDecryptor.Decrypt("ᒾᓗᓎᓡᓙᓎᓌᓝᓎᓍᒉᓙᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜᒉᓜᓝᓘᓛᓎᒲᒭ"));
       }
        if (binder != null) {formatter.Binder = binder; }
       formatter.Load(s, this);
       // Marks clean whether or not entries failed, unlike the XML loaders.
       ResetDirty();
     }
  
     //save this to binary format into a String
     public String SaveToBinaryString() {
  	  //save this to binary in a memory stream
  	  System.IO.MemoryStream memStream=new System.IO.MemoryStream();
    	  // MemoryStream.ToArray still returns the bytes after Close, which is why the stream can
    	  // be closed before conversion.
    	  SaveBinary(memStream);
  	  memStream.Close();
  
  	  //get the binary and convert to base64 String
  	  return StringUtil.ToBase64(memStream.ToArray());
     }
  
     //load from binary data in base64 string
     public void LoadFromBinaryString(String src) {
  	  //get data from base64 string
  	  byte[] binData=StringUtil.FromBase64OrNull(src);
  
  	  //load from binary stream
  	  if (binData!=null) {
  		// Reached only when src converted to bytes; otherwise the method returns and current
  		// contents stay untouched.
  		System.IO.MemoryStream memStream=new System.IO.MemoryStream(binData);
  		try {
  	  	  LoadBinary(memStream, null);
  	  	  memStream.Close();
  		} catch(PersistenceException e) {
  	  	  // Rethrows with the memory stream attached as context.
  	  	  throw PersistenceException.WithStreamContext(e, memStream);
  		}
  	  }
     }

    /// <summary>
    /// Clears this node and every descendant, so IsDirty reports false afterwards.
    /// </summary>
    public void ResetDirty() { 
      mDirtyFlag=false;
      foreach(Preferences sp in mSubPreferences.Values) {
        sp.ResetDirty();
      }
    }

    /// <summary>
    /// Marks dirty and raises Modified even when both tables were already empty.
    /// </summary>
    public void Clear() {
      mNameValuePairs.Clear();
      mSubPreferences.Clear();
      SetDirty();
    }

// overriden methods for easy use
    public void SetProperty(string key, object val, bool ignoreIfSame) {
      // With ignoreIfSame, an equal existing value returns early so no dirty flag or Modified
      // event results; equality uses the stored value's Equals, so a boxed int 5 against a long 5
      // counts as different and is set.
      if (ignoreIfSame && HasProperty(key)) {
	    object pv=GetProperty(key);
	    if ((pv == null && val == null) ||
		    (pv != null && pv.Equals(val)))
	      return;
      }

      SetProperty(key, val);
    }
    /// <summary>
    /// "a/b" becomes ["a","b"] and recursion starts at level 0 on this node.
    /// </summary>
    public void SetProperty(string key, object val) {
      SetProperty(key.Split(cPathSeparator), 0, val);
    }

    public bool HasProperty(string key) {
      return HasProperty(key.Split(cPathSeparator), 0);
    }

    /// <summary>
    /// Expects every segment to exist; HasProperty tells whether it does.
    /// </summary>
    public object GetProperty(string key) {
      return GetProperty(key.Split(cPathSeparator), 0);
    }

    /// <summary>
    /// With removeSubPreference, a child node named like the last segment is removed too.
    /// </summary>
    public void RemoveProperty(string key, bool removeSubPreference) {
      RemoveProperty(key.Split(cPathSeparator), 0, removeSubPreference);
    }

    /// <summary>
    /// Same flow as LoadXML but under a different root element name and without registering types.
    /// </summary>
    public void Read(TextReader reader){
      XmlDocument doc = new XmlDocument();
      doc.Load(reader);
      
      TypeRegistry r=new TypeRegistry();
      
      XmlNodeReader sr=new XmlNodeReader(r);
      INamedItem el=sr.GetElement(new XmlNodeElement(doc), StringDecryptor.Decrypt("ᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"));
      sr.ReadElement(this, el);
      
		if (!ReadException) {
			ResetDirty();
			} else {
				SetDirty();
		}
	}
	
      /// <summary>
      /// The binary path opens the file read-only with shared read and closes it in every case;
      /// load errors are rethrown with the stream attached.
      /// </summary>
      public void Load(string file, bool binary, IObjectBinder binder){
      
         if (binary) {
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            try {
                LoadBinary(fs, binder);
            } catch(PersistenceException e) {
                throw PersistenceException.WithStreamContext(e, fs);
            } finally { fs.Close();}
         }
         else {
            StreamReader reader = new StreamReader(file);
            try { Read(reader); } finally { reader.Close(); }
         }
      }
      
      /// <summary>
      /// Marks the tree clean after writing; the caller owns and closes writer.
      /// </summary>
      public void Write(TextWriter writer){
	   XmlTextWriter xmlWriter=new XmlTextWriter(writer);
	   xmlWriter.Formatting=System.Xml.Formatting.None;
	   xmlWriter.WriteStartDocument(true);
	   XmlModelWriter w=new XmlModelWriter(xmlWriter);
	
	   w.Write(StringDecryptor.Decrypt("ᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"), this);
	   xmlWriter.WriteEndDocument();
	   ResetDirty();
      }
      
      /// <summary>
      /// Writes to a temporary file first, so a failed write deletes the temp file, rethrows, and
      /// leaves the target untouched.
      /// </summary>
      public void Save(string file, bool binary){
  	   String tmpFile=System.IO.Path.GetTempFileName();
  	   if (binary) {
  		System.IO.FileStream fs=new System.IO.FileStream(tmpFile,
  			System.IO.FileMode.Create,
  			System.IO.FileAccess.ReadWrite,
  			System.IO.FileShare.ReadWrite);
  		try {
  			SaveBinary(fs);
  		} catch {
  	  		fs.Close();
  	  		System.IO.File.Delete(tmpFile);
  	  		throw;
  		}
  		fs.Close();
  	   } else {
  		System.IO.StreamWriter sw=new System.IO.StreamWriter(tmpFile, false);
  		try {
  	  		Write(sw);
  		} catch {
  	  		sw.Close();
  	  		System.IO.File.Delete(tmpFile);
  	  		throw;
  		}
  		sw.Close();
  	   }
  	   // File.Move fails when the destination exists, hence the delete; File.Delete does not throw
  	   // for a missing file, so a first save works.
  	   System.IO.File.Delete(file);
  	   System.IO.File.Move(tmpFile, file);
      }

      string IFieldSerializer.SerializationTypeString {
	   get { return StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒗᒶᓘᓍᓎᓕᒗᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"); }
      }
      /// <summary>
      /// Writes the optional key, then a list of value entries, then a list of children; Read looks
      /// for the same element names.
      /// </summary>
      void IFieldSerializer.Write(IModelWriter modelWriter, bool isRootElementWriter) {
	    modelWriter.StartModelElement(this, isRootElementWriter);
	    if(mKey != null) { modelWriter.Write(StringDecryptor.Decrypt("ᒴᓎᓢ"), mKey); }
	    modelWriter.StartList(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎᒵᓒᓜᓝ"));
	    foreach(NameValuePair nvp in mNameValuePairs.Values) {
	      modelWriter.Write(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎᒮᓗᓝᓛᓢ"), nvp);
	    }
	    modelWriter.EndList();
	    modelWriter.StartList(StringDecryptor.Decrypt("ᒼᓞᓋᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"));
	    foreach(Preferences sp in mSubPreferences.Values) {
	      if (sp.Key != null) {
        modelWriter.Write(StringDecryptor.Decrypt("ᒼᓞᓋᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎ"), sp);
        }
	    }
	    modelWriter.EndList();
	    modelWriter.EndModelElement(isRootElementWriter);
      }

    /// <summary>
    /// Resets key and both tables before reading, so nothing from the previous contents survives; a
    /// failing value entry is skipped with mReadException set and the loop continues, while a
    /// failing child is not caught here.
    /// </summary>
    void IFieldSerializer.Read(IModelReader modelReader, INamedItem el) {
      INamedItem el1 = null;
      mReadException=false;
      mKey=null;
      if (modelReader.GetElement(el, StringDecryptor.Decrypt("ᒴᓎᓢ"), ref el1)) {
        mKey=modelReader.String(el1);
      }
      mNameValuePairs.Clear();
      mSubPreferences.Clear();
      if (modelReader.GetElement(el, StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎᒵᓒᓜᓝ"), ref el1)) {
        INamedItem nel = modelReader.GetFirstChild(el1);
        while(nel != null) {
          try{
            NameValuePair nvp = new NameValuePair();
            modelReader.ReadElement(nvp, nel);
            mNameValuePairs[nvp.Name] = nvp;
          } catch (SerializationException) {
            mReadException=true;
          } catch (ReportErrorBase) {
            mReadException=true;
          } catch (System.FormatException) {
            mReadException=true;
          } catch (System.Exception) {
            mReadException=true;
          }
          nel = modelReader.GetNextChild(el1, nel);
        }
      }
      if (modelReader.GetElement(el, StringDecryptor.Decrypt("ᒼᓞᓋᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜ"), ref el1)) {
        INamedItem nel = modelReader.GetFirstChild(el1);
        while(nel != null) {
					// Each child reads itself; its ReadException propagates upward, and a child
					// without a key is discarded.
					Preferences sp = new Preferences();
					modelReader.ReadElement(sp, nel);
					if (sp.ReadException) {
					  mReadException=true;
					}
					if (sp.Key != null) {
					  mSubPreferences[sp.Key] = sp;
					}
          nel = modelReader.GetNextChild(el1, nel);
        }
      }
    }
    
  	/// <summary>
  	/// One named value plus a type code that decides whether it is stored as text or as a nested
  	/// model element.
  	/// </summary>
  	[Serializable]
    [StoreClass("Dalriza.Model.Preferences.NameValuePair")]
    [PersistentClass("{5637BD78-DB1E-4f17-AE74-E283BCF892CD}", 1, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
    public class NameValuePair : IFieldSerializer {
      public const String cSerializationType = "Dalriza.Model.Preferences.NameValuePair";

      [PersistedField("Name", 0)]
        private string mName;

      [PersistedField("TypeCode", 0)]
        private TELNOLIXTypeCode mTypeCode;

      [PersistedField("Value", 0)]
        private object mValue;

      public NameValuePair() {}
      public NameValuePair(string name, object val) {
        mName=name;
        mValue=val;
        // The type code is derived from val once, at construction.
        mTypeCode=TypedValueConverter.GetTypeCode(val);
      }

      string IFieldSerializer.SerializationTypeString {
	      get { return StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒗᒶᓘᓍᓎᓕᒗᒹᓛᓎᓏᓎᓛᓎᓗᓌᓎᓜᒗᒷᓊᓖᓎᒿᓊᓕᓞᓎᒹᓊᓒᓛ"); }
      }
      public void Write(IModelWriter modelWriter, bool isRootElementWriter) {
        modelWriter.StartModelElement(this, isRootElementWriter);
        modelWriter.Write(StringDecryptor.Decrypt("ᒷᓊᓖᓎ"), mName);
        modelWriter.Write(StringDecryptor.Decrypt("ᒬᓘᓍᓎ"), mTypeCode);
        // ModelSerializable values are written as nested elements and must implement
        // IFieldSerializer, or the cast throws InvalidCastException.
        if (mTypeCode != TELNOLIXTypeCode.ModelSerializable) {
          modelWriter.Write(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎ"), TypedValueConverter.ToText(mValue, mTypeCode));
        } else {
          modelWriter.Write(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎ"), (IFieldSerializer)mValue);
        }
        modelWriter.EndModelElement(isRootElementWriter);
      }
      /// <summary>
      /// The type code is read before the value because it selects text parsing or element
      /// extraction.
      /// </summary>
      public void Read(IModelReader modelReader, INamedItem el) {
        mName = modelReader.String(StringDecryptor.Decrypt("ᒷᓊᓖᓎ"), el);
        mTypeCode = (TELNOLIXTypeCode)modelReader.Enum(StringDecryptor.Decrypt("ᒬᓘᓍᓎ"), typeof(TELNOLIXTypeCode), el);
        if (mTypeCode != TELNOLIXTypeCode.ModelSerializable) {
          mValue = TypedValueConverter.FromText(modelReader.String(StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎ"), el), mTypeCode, null);
        } else {
          INamedItem cell = modelReader.GetElement(el, StringDecryptor.Decrypt("ᒿᓊᓕᓞᓎ"));
          mValue = modelReader.ExtractElement(cell);
        }
      }
      
      public string Name { get { return mName; } }
      public object Value { get { return mValue; } }
    }

    /// <summary>
    /// Each accessor unboxes, so the stored type must match exactly: an int stored under "x" read
    /// with Long("x") throws InvalidCastException.
    /// </summary>
    public bool Boolean(string name) { return ((bool)GetProperty(name)); }
    public byte Byte(string name) { return ((byte)GetProperty(name)); }
    public Char Char(string name) { return ((char)GetProperty(name)); }
    public DateTime DateTime(string name) { return ((DateTime)GetProperty(name)); }
    public decimal Decimal(string name) { return ((decimal)GetProperty(name)); }
    public double Double(string name) { return ((double)GetProperty(name)); }
    public short Short(string name) { return ((Int16)GetProperty(name)); }
    public int Int(string name) { return ((Int32)GetProperty(name)); }
    public long Long(string name) { return ((Int64)GetProperty(name)); }
    public float Float(string name) { return ((Single)GetProperty(name)); }
    public string String(string name) { return ((String)GetProperty(name)); }

    public Color Color(string name) { return ((Color)GetProperty(name)); }
    public Size Size(string name) { return ((Size)GetProperty(name)); }
    public SizeF SizeF(string name) { return ((SizeF)GetProperty(name)); }
    public Guid Guid(string name) { return ((Guid)GetProperty(name)); }

    /// <summary>
    /// Without createIfNeeded a missing child yields null; with it, a new node carrying the key is
    /// created and registered.
    /// </summary>
    protected Preferences GetSubPreference(string key, bool createIfNeeded) {
      Preferences subPref=(Preferences)mSubPreferences[key];
      if (subPref == null && createIfNeeded) {
        subPref=new Preferences(key);
        mSubPreferences[key]=subPref;
      }
      return subPref;
    }

    /// <summary>
    /// Each level on the path calls SetDirty, so setting "a/b" marks child "a" and then this node,
    /// raising Modified on both; an existing value of that name is replaced.
    /// </summary>
    protected void SetProperty(string[] key, int level, object val) {
      if (level == key.Length-1) {
	    NameValuePair nvp=new NameValuePair(key[level], val);
	    mNameValuePairs[nvp.Name]=nvp;
      } else {
	    Preferences subPref=GetSubPreference(key[level], true);
	    subPref.SetProperty(key, level+1, val);
      }
      SetDirty();
    }

    /// <summary>
    /// Checks the child table before descending, so no nodes are created.
    /// </summary>
    protected bool HasProperty(string[] key, int level) {
      if (level == key.Length-1) {
	    return (mNameValuePairs.ContainsKey(key[level]));
      } else if (mSubPreferences.ContainsKey(key[level])) {
	    Preferences subPref=GetSubPreference(key[level], false);
	    return subPref.HasProperty(key, level+1);
      } else {
	    return false;
      }
    }

    /// <summary>
    /// Performs no existence checks at any level.
    /// </summary>
    protected object GetProperty(string[] key, int level) {
      if (level == key.Length-1) {
	    NameValuePair nvp=(NameValuePair)mNameValuePairs[key[level]];
	    return nvp.Value;
      } else {
	    Preferences subPref=GetSubPreference(key[level], false);
	    return subPref.GetProperty(key, level+1);
      }
    }

    /// <summary>
    /// Every level visited is marked dirty even when nothing was removed.
    /// </summary>
    protected void RemoveProperty(string[] key, int level, bool rm) {
      if (level == key.Length-1) {
	    mNameValuePairs.Remove(key[level]);
	    if (rm) {
	      mSubPreferences.Remove(key[level]);
        }
      } else if (mSubPreferences.ContainsKey(key[level])) {
	    Preferences subPref=GetSubPreference(key[level], false);
	    subPref.RemoveProperty(key, level+1, rm);
      }
      SetDirty();
    }

/// <summary>
/// Notification
/// </summary>
    protected void SetDirty() { 
      // Raises Modified on every call, including when already dirty.
      mDirtyFlag=true; OnModified(EventArgs.Empty); 
    }

    public event EventHandler Modified;
    protected void OnModified(EventArgs e) {
      if (Modified != null) { Modified(this, e); }
    }

    /// <summary>
    /// Copies a dirty child's state into mDirtyFlag, so this node stays dirty until its own
    /// ResetDirty, even if the child is reset separately.
    /// </summary>
    public bool IsDirty {
      get {
        if (mDirtyFlag) { return true; }
	      foreach(Preferences sp in mSubPreferences.Values) {
	        if (sp.IsDirty) { return mDirtyFlag=true; }
	      }
	      return false;
      }
    }
    public bool ReadException {
      get {return mReadException; }
    }

    protected string Key {
      get { return mKey; }
      set { mKey=value; }
    }
  }
}
