/*
 * Writes one object to a structured store and reads it back, together with its object id and a
 * descriptor of its stored layout. Save resolves the type's storage id and writes either a
 * descriptor id or a full descriptor. It then writes the instance id if the options ask for it,
 * followed by the fields or a custom byte block, depending on the layout. Load reads in the same
 * order: it gets the descriptor, gets or creates the instance, registers it, and restores its
 * fields or bytes. It then notifies a load-completion listener and may return a substitute object.
 */
using System;
using System.Collections;

using Dalriza.Model.Persistence;
using Dalriza.Model.Persistence.Impl;

public class ObjectRecord
{
    /// <summary>
    /// Set from the type's storage id during Save and from the descriptor during Load.
    /// </summary>
    private BindingContext _structure;
    private ObjectId _object;
    private object _instance;
    /// <summary>
    /// Set only by the constructor that takes an instance and a record type; then Load fills that
    /// instance instead of having storage create one.
    /// </summary>
    private bool _load;
    /// <summary>
    /// Record type for Load; NewInstance means the stream holds only a descriptor id.
    /// </summary>
    private StoreRecordType _newtype;
    private StoreStructureDescriptor _descr;

    public ObjectRecord(ObjectId orig, object instance)
    {
        _object = orig;
        _instance = instance;
    }

    public ObjectRecord(StoreRecordType newtype)
    {
        _instance = null;
        _newtype = newtype;
        _load = false;
    }

    public ObjectRecord(object instance, StoreRecordType newtype)
    {
        _instance = instance;
        _newtype = newtype;
        _load = true;
    }

    public virtual void Save(IStoreStructureSerializer storage, StoreRecordOptions layout)
    {
        if (this.GetInstance() == null)
        {
            storage.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒼᓊᓟᓎᒉᒸᓋᓓᓎᓌᓝᒉᓒᓜᒉᓗᓞᓕᓕ")), false);
        }
        this.InitializeStoreStructureId(this.GetInstance(), storage);
        bool newtype;
        // When newtype is set, the descriptor is taken from the storage registry and only its id
        // is written. Otherwise a full descriptor is built, written and registered.
        StoreStructureDescriptorId descr = storage.GetStoreStructureDescriptorId(this, out newtype);

        if (newtype)
        {
            storage.WriteRecordType(StoreRecordType.NewInstance);
            storage.WriteStoreStructureDescriptorId(descr);
            this.SetDescriptor(storage.GetRegisteredStoreStructureDescriptor(descr, false));

            if (this.GetDescriptor() == null)
            {
                storage.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒻᓎᓐᓒᓜᓝᓎᓛᓎᓍᒉᓍᓎᓜᓌᓛᓒᓙᓝᓘᓛᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍ")), false);
            }
        }
        else
        {
            storage.WriteRecordType(StoreRecordType.NewInstanceWithDescriptor);

            StoreStructureDescriptor des = this.CreateStoreStructureDescriptor(descr, storage);
            storage.WriteStoreStructureDescriptor(this, des);
            this.SetDescriptor(des);

            storage.RegisterStoreStructureDescriptor(des, false);
        }

        // Load reads the instance id under the same option, so saving and loading must use
        // matching options.
        if (layout.StoreInstanceId)
        {
            storage.WriteStoreStructureInstanceId(this.GetValue());
        }

        if (this.GetDescriptor().Layout==StoreStructureLayout.Fixed || this.GetDescriptor().Layout==StoreStructureLayout.Variable)
        {
            // Fixed and Variable layouts write the field count, then each field collected from the
            // instance.
            SaveContext fp = ObjectSerializer.SaveObject(this, this.GetInstance());
            FieldData[] fields = fp.GetInfo();

            this.GetDescriptor().WriteNumFields(fields.Length, storage);

            foreach (FieldData fi in fields)
            {
                storage.SaveFieldData(this, fi);
            }
        }
        else if (this.GetDescriptor().Layout==StoreStructureLayout.VariableNonDescribed)
        {
            ICustomSavable xsd = this.GetInstance() as ICustomSavable;
            if (xsd != null)
            {
                storage.Write(xsd.CustomSave());
            }
            else
            {
                storage.GenerateException(new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒼᓊᓟᓎᒉᓘᓋᓓᓎᓌᓝᒉᓘᓏᒉᓝᓢᓙᓎᒉᒐᓤᒙᓦᒐᒉᓖᓞᓜᓝᒉᓒᓖᓙᓕᓎᓖᓎᓗᓝᒉᒲᒼᓝᓘᓛᓎᒬᓞᓜᓝᓘᓖᓀᓛᓒᓝᓎᓛᒉᓒᓗᓝᓎᓛᓏᓊᓌᓎ"), this.GetInstance().GetType().Name)), true);
                // An empty byte block is still written, so the stream holds the block that Load
                // reads for this layout.
                storage.Write(new byte[0]);
            }
        }
        else
        {
            storage.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᒼᓝᓘᓛᓎᒼᓝᓛᓞᓌᓝᓞᓛᓎᒉᓕᓊᓢᓘᓞᓝ")), false);
        }
    }

    public virtual object Load(IStoreStructureSerializer storage, StoreRecordOptions layout)
    {
        // The descriptor is read first because it decides the layout and the type to create.
        this.ReadDescriptor(storage);

        if (_load)
        {
            if (layout.StoreInstanceId)
            {
                this.SetValue(storage.ReadStoreStructureInstanceId());
            }
        }
        else
        {
            // Without a supplied instance, storage creates one from the descriptor; a null result
            // is reported and Load returns null.
            _instance = storage.CreateLoadingObject(this.GetDescriptor());

            if (_instance == null)
            {
                storage.GenerateException(new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒾᓗᓊᓋᓕᓎᒉᓝᓘᒉᓌᓛᓎᓊᓝᓎᒉᓕᓘᓊᓍᓒᓗᓐᒉᓘᓋᓓᓎᓌᓝᒉᓏᓛᓘᓖᒉᒲᓍᓎᓗᓝᓒᓏᓒᓎᓛᒦᒐᓤᒙᓦᒐᒕᒉᒿᓎᓛᓜᓒᓘᓗᒦᒐᓤᒚᓦᒐ"), this.GetDescriptor().ObjectType.ToString(), this.GetValue().GetId())), false);
                return null;
            }

            if (layout.StoreInstanceId)
            {
                this.SetValue(storage.ReadStoreStructureInstanceId());
            }
        }

		// The instance is registered under its id before any field is restored, and only when ids
		// are stored.
		if (layout.StoreInstanceId)
		{

        	storage.RegisterObject(this.GetValue(), this.GetInstance());
		}

        if (this.GetDescriptor().Layout==StoreStructureLayout.VariableNonDescribed)
        {
            byte[] data = storage.Binary();
            ICustomLoadable xs = this.GetInstance() as ICustomLoadable;

            if (xs!=null)
            {
                xs.CustomLoad(data);
            }
            else
            {
                // With no custom loader the raw bytes become the instance, so Load returns a byte
                // array.
                this.SetInstance(data);
            }
        }
        else
        {
            int numFields = this.GetDescriptor().ReadNumFields(storage);
            // Holds the name of every field read from the stream, for the CheckMissingFields call
            // after the loop.
            Hashtable data = new Hashtable(numFields);
            object loadedObject = null;

            for (int i=0; i<numFields; i++)
            {
                StoreField f = this.GetDescriptor().GetNextField(i, storage);
                data[f.Name] = f.Name;
                try
                {
                    ObjectSerializer.RestoreField(this.GetInstance(), f, this, storage, ref loadedObject);
                }
                catch (PersistenceException e)
                {
                    // A persistence failure in one field is rethrown, wrapped with the
                    // descriptor's type, this record's object id and the field name.
                    string msg = String.Format(StringDecryptor.Decrypt("ᒼᓝᓘᓛᓎᒼᓝᓛᓞᓌᓝᓞᓛᓎᒦᓤᒙᓦᒕᒉᒲᓍᒦᓤᒚᓦᒕᒉᒯᓒᓎᓕᓍᒦᓤᒛᓦ"), this.GetDescriptor().ObjectType.ToString(), _object.ToString(), f.Name);
                    throw new PersistenceException(msg, e);
                }
            }

            ObjectSerializer.CheckMissingFields(this.GetInstance(), data, storage);
        }

        if (this.GetInstance() is ILoadCompletionListener)
        {
            ((ILoadCompletionListener)this.GetInstance()).OnLoadCompleted();
        }

        // A provider is replaced by the object it gives; PersistentArrayList, for example, returns
        // its ArrayList here.
        if (this.GetInstance() is IRealObjectProvider)
        {
            return ((IRealObjectProvider)this.GetInstance()).GetRealObject();
        }

        return this.GetInstance();
    }

    protected virtual void InitializeStoreStructureId(object orig, IStoreStructureSerializer storage)
    {
        PersistentClass sid = ObjectSerializer.FindStoreAttribute(orig);
        if (sid!=null)
        {
            this.SetStoreStructure(sid.StorageTypeId);
        }
        else
        {
            storage.GenerateException(new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒼᓊᓟᓎᒉᓘᓋᓓᓎᓌᓝᒉᓘᓏᒉᓝᓢᓙᓎᒉᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓜᓝᓘᓛᓊᓋᓕᓎ"), orig.GetType().Name)), false);
        }
    }

    protected virtual void ReadDescriptor(IStoreStructureSerializer storage)
    {
        // A NewInstance record holds only a descriptor id, which is looked up in the registry; any
        // other record holds a full descriptor, which is read here and registered.
        if (ExistingDescriptorOnLoad==true)
        {
            StoreStructureDescriptorId id = storage.ReadStoreStructureDescriptorId();
            this.SetDescriptor(storage.GetRegisteredStoreStructureDescriptor(id, true));

            if (this.GetDescriptor() == null)
            {
                storage.GenerateException(new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒬᓘᓞᓕᓍᒉᓗᓘᓝᒉᓏᓒᓗᓍᒉᓍᓎᓜᓌᓛᓒᓙᓝᓘᓛᒉᓠᓒᓝᓑᒉᒲᒭᒦᒐᓤᒙᓦᒐ"), id.Id)), false);
            }
        }
        else
        {
            this.SetDescriptor(new StoreStructureDescriptor());
            this.GetDescriptor().Load(storage);

            storage.RegisterStoreStructureDescriptor(this.GetDescriptor(), true);
        }

        this.SetStoreStructure(this.GetDescriptor());
    }

    protected virtual StoreStructureDescriptor CreateStoreStructureDescriptor(StoreStructureDescriptorId id, IStoreStructureSerializer storage)
    {
        StoreStructureDescriptor s = new StoreStructureDescriptor(this.GetInstance(), id);

        s.Initialize(this.GetInstance(), storage);
        return s;
    }

    public BindingContext GetStoreStructure()
    {
        return _structure;
    }

    public void SetStoreStructure(BindingContext value)
    {
        _structure = value;
    }

    public ObjectId GetValue()
    {
        return _object;
    }

    public void SetValue(ObjectId value)
    {
        _object = value;
    }

    public object GetInstance()
    {
        return _instance;
    }

    public void SetInstance(object value)
    {
        _instance = value;
    }

    public StoreStructureDescriptor GetDescriptor()
    {
        return _descr;
    }

    public void SetDescriptor(StoreStructureDescriptor value)
    {
        _descr = value;
    }

    protected virtual bool ExistingDescriptorOnLoad
    {
        get
        {
            return _newtype==StoreRecordType.NewInstance;
        }
    }
}
