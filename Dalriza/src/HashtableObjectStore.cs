/*
 * Lets a Hashtable be saved and loaded as persistent field data. On save, PreSaveObjectData
 * flattens the table's entries into a two-column object array, key then value. On load,
 * SetObjectData rebuilds the table from such an array. A null table is saved as null and loads
 * back as null. GetRealObject and SetRealObject give the persistence layer direct access to the
 * same table.
 */
using System;
using System.Collections;
using Dalriza.Model.Persistence;

[PersistentClass("{1DFEC407-EED7-4d8c-918E-B9A96CF90E79}", 0, StoreStructureLayout.Variable)]
public class HashtableObjectStore : ISaveObjectSurrogate, IRealObjectProvider, IFieldDataStore, IFieldDataLoader, ISaveHooks, IObjectDataBinder
{
	private Hashtable hashtable;

	public HashtableObjectStore()
	{
	}

	#region IEEPersistenceController Members

	public virtual bool PreSaveObjectData(SaveContext it)
	{
		if (hashtable != null)
		{
			// Each row of the n-by-2 array holds one entry; e.g. {a:1, b:2} becomes rows [a,1] and
			// [b,2], in the hashtable's key enumeration order.
			object[,] store = new object[hashtable.Count, 2];

			int index = 0;
			foreach (object key in hashtable.Keys)
			{
				store[index, 0] = key;
				store[index, 1] = hashtable[key];

				index++;

			}

			it.AddFieldData(StringDecryptor.Decrypt(""), 0, store);
		}
		else
		{
			// A missing table is stored as null field data, so SetObjectData later sets the table
			// back to null rather than to an empty one.
			it.AddFieldData(StringDecryptor.Decrypt(""), 0, null);
		}

		return false;
	}

	public virtual void PostSaveObjectData(SaveContext it)
	{
		// Do nothing ...
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual bool PerformAutomaticBinding(BindingContext retrieve, string fieldname, int format)
	{
		// No automatic reflective binding necessary
		return false;
	}

	public virtual void SetObjectData(BindingContext retrieve, string fieldname, int format,
		Object row_object, bool automatic)
	{
		if (row_object != null)
		{
			// An existing table is cleared and reused rather than replaced; Hashtable.Add throws
			// on a repeated key, so an array with duplicate keys stops the load.
			if (hashtable == null)
			{
				hashtable = new Hashtable();
			}
			else
			{
				hashtable.Clear();
			}

			object[,] store = (object[,])row_object;

			int count = store.GetLength(0);

			for (int i = 0; i < count; ++i)
			{
				hashtable.Add(store[i, 0], store[i, 1]);
			}
		}
		else
		{
			hashtable = null;
		}
	}

	public virtual void LoadCompleted()
	{
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual void SetRealObject(Object real_object)
	{
		hashtable = (Hashtable)real_object;
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual StoreFieldType GetStoreFieldType()
	{
		return StoreFieldType.Object;
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual Object GetFieldData(string fieldname, int format, StoreFieldType store_field_type)
	{
		if (hashtable != null)
		{
			// Returns this store, not the hashtable, whenever there is data to save.
			return this;
		}
		else
		{
			return null;
		}
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual Object GetSaveObjectInstance()
	{
		return hashtable;
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual StoreFieldType GetSaveObjectFieldType()
	{
		return StoreFieldType.Object;
	}

	#endregion

	#region IEEPersistenceController Members

	public virtual Object GetRealObject()
	{
		// Creates an empty table on first request, so callers never receive null here.
		if (hashtable == null)
		{
			hashtable = new Hashtable();
		}

		return hashtable;
	}

	#endregion

	#region Load Interface

	public virtual object LoadFieldData(object store_obj, string fieldname, int format,
		StoreFieldType store_type, object meta_tm, Type package, bool is_list)
	{
		// Only null or a Hashtable is accepted; a list field or any other stored value raises
		// PersistenceException.
		if (is_list == true)
		{
			throw new PersistenceException(StringDecryptor.Decrypt(""));
		}

		object val = store_obj;

		if (val == null)
		{
			return null;
		}

		if (val is Hashtable)
		{
			return val;
		}

		// If not the two types

		throw new PersistenceException(StringDecryptor.Decrypt(""));
	}

	#endregion

	private Hashtable Store
	{
		get
		{
			return hashtable;
		}
	}

}
