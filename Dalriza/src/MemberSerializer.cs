/*
 * Moves the value of one field or property between an object and stored field data through
 * reflection. GetObjectData reads the member, and when the serialize type implements
 * IFieldDataStore it wraps the value in a new instance of that type. SetObjectData reads the
 * stored value, either through an IFieldDataLoader instance or directly, optionally giving it the
 * current member value, and then assigns it. When the stored field type differs from the owner's,
 * an object implementing IExtraFieldHandler can adjust or refuse the value. SetValue converts
 * numeric arrays and enums to the member's declared type before assigning.
 */
using System;
using System.Reflection;

/// <summary>
/// Reads and writes the value of a single field or property of an object for storage.
/// </summary>
public class MemberSerializer {
    #region Attributes

    private StoreField columnKey; // The owning store field...
    private MemberInfo m_info; // Either a PropertyInfo or FieldInfo...
    private Type serializeType;

    private bool hasOldValue;
    private bool doesHaveStateData = true;
    #endregion // Attributes

    #region Constructors

    public MemberSerializer(StoreField column, MemberInfo info, Type serializeType, bool hasOldValue, bool doesHaveStateData) {
        columnKey = column;
        m_info = info;
        this.serializeType = serializeType;
        this.hasOldValue = hasOldValue;
        this.doesHaveStateData = doesHaveStateData;
    }

    #endregion // Constructors

    #region Methods

    public virtual object GetObjectData(object obj) {
        IFieldDataStore alternativeSerializer = null;
        if (this.serializeType != null && typeof(IFieldDataStore).IsAssignableFrom(this.serializeType)) {
            // A fresh instance is made on each call; the true argument allows a non-public
            // parameterless constructor.
            alternativeSerializer = (IFieldDataStore)Activator.CreateInstance(this.serializeType, true);
        }

        object val = this.GetValue(obj);

        if (alternativeSerializer != null) {
            alternativeSerializer.SetRealObject(val);
            return alternativeSerializer;
        }

        return val;
    }
    public virtual void SetObjectData(object obj, StoreField column, IStoreStructureSerializer parserInfo) {
        IFieldDataLoader alternativeDeserializer = null;
        if (this.serializeType != null && typeof(IFieldDataLoader).IsAssignableFrom(this.serializeType)) {
            alternativeDeserializer = (IFieldDataLoader)Activator.CreateInstance(this.serializeType, true);
        }

        object val = null;
        object curVal;
        if (alternativeDeserializer != null) {
            curVal = this.GetValue(obj);
            // The stored data is read without a current value, then passed to the loader together
            // with the current member value and the column's name, version and type; the loader's
            // result is what gets assigned.
            object storedData = ObjectSerializer.ReadFieldValue(column, parserInfo, null);

            val = alternativeDeserializer.LoadFieldData(storedData, column.Name, column.Version, column.FieldType, curVal,
                this.GetStoreType(),
                this.hasOldValue);
        } else if (this.hasOldValue) {
            // Only numeric field types have the current value passed to the reader. For other
            // types an exception is handed to parserInfo and, if that call returns, the field is
            // read as if there were no current value.
            if (column.FieldType.IsNumeric) {
                object curData = this.GetValue(obj);
                val = ObjectSerializer.ReadFieldValue(column, parserInfo, curData);
            } else {
                parserInfo.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒬᓊᓗᓗᓘᓝᒉᓛᓎᓊᓍᒉᓙᓛᓒᓖᓒᓝᓒᓟᓊᒘᓌᓞᓜᓝᓘᓖᒉᓟᓊᓕᓞᓎᓜᒉᓒᓗᒉᓙᓕᓊᓌᓎ")), true);
                val = ObjectSerializer.ReadFieldValue(column, parserInfo, null);
            }
        } else {
            val = ObjectSerializer.ReadFieldValue(column, parserInfo, null);
        }

        // A matching field type means the stored data has the current layout, so it is assigned
        // directly.
        if (column.FieldType == this.Owner.FieldType) {
            SetValue(obj, val);
            return;
        }

        // Check to see if we're setting the raw version or a different version...
        bool fSet = true;
        if (obj is IExtraFieldHandler) {
            // The handler may rewrite val in place and return false to skip the assignment;
            // objects without a handler get the value assigned as read.
            fSet = ((IExtraFieldHandler)obj).SetMismatchedFieldVersionData(column.Name, column.Version, ref val);
        }

        if (fSet) {
            SetValue(obj, val);
        }
    }

    protected virtual object GetValue(object obj) {
        if (this.m_info is FieldInfo) {
            return ((FieldInfo)this.m_info).GetValue(obj);
        }

        if (this.m_info is PropertyInfo) {
            return ((PropertyInfo)this.m_info).GetValue(obj, null);
        }

        // A member that is neither a field nor a property reads as null.
        return null;
    }
    protected virtual void SetValue(object obj, object val) {
        try {
            // Arrays with numeric, non-boolean elements are copied into the member's array type,
            // and enum members have the raw number turned into the enum value.
            if (this.IsSerializedArray) {
                val = ConvertArrayData(val);
            } else if (this.IsEnum) {
                val = System.Enum.ToObject(this.GetStoreType(), val);
            }

            if (this.m_info is FieldInfo) {
                ((FieldInfo)this.m_info).SetValue(obj, val);
            } else if (this.m_info is PropertyInfo) {
                ((PropertyInfo)this.m_info).SetValue(obj, val, null);
            }
        } catch (System.Exception ex) {
            string msg = string.Format(StringDecryptor.Decrypt("ᒯᓒᓎᓕᓍᒫᓒᓗᓍᓎᓛᒣᒉᒶᓎᓖᓋᓎᓛᒦᓤᒙᓦᒕᒉᒽᓢᓙᓎᒦᓤᒚᓦᒕᒉᒼᓞᓛᓛᓘᓐᓊᓝᓎᒦᓤᒛᓦ"),
                this.m_info.Name, 
                ((this.m_info.DeclaringType != null) ? this.m_info.DeclaringType.ToString() : StringDecryptor.Decrypt("ᒷᓘᓗᓎ")), 
                ((this.serializeType != null) ? this.serializeType.ToString() : StringDecryptor.Decrypt("ᒷᓘᓗᓎ")));
            // Any reflection or conversion failure is rethrown with the member name, its declaring
            // type and the serialize type, and the original exception becomes the inner exception.
            throw new PersistenceException(msg, ex);
        }
    }
    protected virtual object ConvertArrayData(object val) {
        if (val != null && val.GetType().IsArray) {
            Array valArray = (Array)val;
            Type storeType = this.GetStoreType();

            // An exact type match returns the same array instance, with no copy.
            if (val.GetType() == storeType) {
                return val; // The arrays are already the same data type...
            }

            // The rank and each dimension length are kept; for example, an int[2,3] source gives a
            // new 2 by 3 array of the member's element type.
            int[] lengths = new int[valArray.Rank];
            for (int i = 0; i < valArray.Rank; i++) {
                lengths[i] = valArray.GetLength(i);
            }

            Array toRet = Array.CreateInstance(storeType.GetElementType(), lengths);

            // Array.Copy widens element types, so int to long works, but narrowing such as long to
            // int throws, and SetValue turns that into a PersistenceException.
            Array.Copy(valArray, toRet, valArray.Length);

            return toRet;
        }

        return val;
    }
    #endregion // Methods

	#region Properties
	/// <summary>
	/// Gets/Sets the owning store field
	/// </summary>
	public StoreField Owner
	{
		get { return this.columnKey; }
		set { this.columnKey = value; }
	}
	
	/// <summary>
	/// Gets/Sets the member info 
	/// </summary>
	public MemberInfo Member
	{
		get { return this.m_info; }
		set { this.m_info = value; }
	}
	
	/// <summary>
	/// Gets/Sets the serialize type
	/// </summary>
	public Type MemberType
	{
		get { return this.serializeType; }
		set { this.serializeType = value; }
	}

    /// <summary>
    /// Gets/Sets whether the member requires its current value when it is read
    /// </summary>
    public bool IsRequired
    {
        get { return this.hasOldValue; }
        set { this.hasOldValue = value; }
    }

    /// <summary>
    /// Gets/Sets whether the member has state data or not
    /// </summary>
    public bool IsPersisted
    {
        get { return this.doesHaveStateData; }
        set { this.doesHaveStateData = value; }
    }
    public bool IsSerializedArray {
        get {
            Type val = this.GetStoreType();

            if (val.IsArray) {
                StoreFieldType colType = StoreFieldType.FromType(val.GetElementType());
                // Boolean element types are excluded, so bool arrays are assigned without
                // conversion.
                return (colType.IsNumeric && !colType.IsBoolean);
            }

            return false;
        }
    }
    public bool IsEnum {
        get {
            Type val = this.GetStoreType();

            if (val.IsEnum) {
                return true;
            }

            return false;
        }
    }
    /// <summary>
    /// Gets the type of the data field...
    /// </summary>
    /// <returns></returns>
    protected Type GetStoreType() {
        if (this.m_info is FieldInfo) {
            return ((FieldInfo)this.m_info).FieldType;
        }

        if (this.m_info is PropertyInfo) {
            return ((PropertyInfo)this.m_info).PropertyType;
        }

        return null;
    }
	#endregion Properties
}
