/*
 * Stands in for an ArrayList during persistence. On save it writes the list's contents as one
 * object-array field. On load it rebuilds the list from that array and gives back the ArrayList
 * itself as the real object. A list that was never set is saved as a null field and comes back as
 * an empty ArrayList.
 */
using System;
using System.Collections;
using Dalriza.Model.Persistence;
using Dalriza.Model.Persistence.Impl;


[PersistentClass("{3972DFF1-32A8-4d5c-9109-176C008F75E1}", 0, StoreStructureLayout.Variable)]
public class PersistentArrayList : ISaveObjectSurrogate, IRealObjectProvider, IFieldDataStore, IFieldDataLoader, ISaveHooks, IObjectDataBinder
{
    /// <summary>
    /// Stays null until it is set or loaded; GetRealObject replaces null with an empty list.
    /// </summary>
    ArrayList _dataContainer = null;

    public PersistentArrayList() : base()
    {
    }

    public virtual bool PreSaveObjectData(SaveContext obj)
    {
        if (_dataContainer!=null)
        {
            // The elements are copied into a plain array, and the array is stored as the single
            // field at index 0.
            object[] dataArray = new Object[_dataContainer.Count];
            _dataContainer.CopyTo(dataArray, 0);
            obj.AddFieldData(StringDecryptor.Decrypt("ᒭᓊᓝᓊ"), 0, dataArray);
        }
        else
        {
            obj.AddFieldData(StringDecryptor.Decrypt("ᒭᓊᓝᓊ"), 0, null);
        }
        return false;
    }

    public virtual void PostSaveObjectData(SaveContext obj)
    {
    }

    public virtual bool PerformAutomaticBinding(BindingContext structtype, string fieldname, int index)
    {
        return false;
    }

    public virtual void SetObjectData(BindingContext loader, string name, int index, object value, bool useobjects)
    {
        // A non-null stored array replaces any existing contents; a null value leaves the list
        // unchanged.
        if (value!=null)
        {
            if (_dataContainer==null)
            {
                _dataContainer = new ArrayList((Array)value);
            }
            else
            {
                _dataContainer.Clear();
                _dataContainer.AddRange((Array)value);
            }
        }
    }

    public virtual void SetRealObject(Object realObject)
    {
        _dataContainer = (ArrayList) realObject;
    }

    public virtual StoreFieldType GetStoreFieldType()
    {
        return StoreFieldType.Object;
    }

    public virtual object GetFieldData(string fieldName, int index, StoreFieldType type)
    {
        if (_dataContainer!=null)
        {
            // When there is data this returns the surrogate itself rather than the list, and null
            // otherwise.
            return this;
        }

        return null;
    }

    public virtual object GetSaveObjectInstance()
    {
        return _dataContainer;
    }

    public virtual StoreFieldType GetSaveObjectFieldType()
    {
        return StoreFieldType.Object;
    }

    public virtual object GetRealObject()
    {
        if (_dataContainer==null)
        {
            _dataContainer = new ArrayList();
        }

        return _dataContainer;
    }

    public virtual object LoadFieldData(object value, string name, int index, StoreFieldType fieldType, object origValue, Type origType, bool isThisObject)
    {
        // Loading into the object's own field is rejected; null passes through, an ArrayList is
        // returned unchanged, and any other value is an error.
        if (isThisObject)
        {
            throw new PersistenceException(StringDecryptor.Decrypt("ᒪᓛᓛᓊᓢᒵᓒᓜᓝᒼᓞᓛᓛᓘᓐᓊᓝᓎᒉᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓞᓜᓎᓍᒉᓝᓘᒉᓕᓘᓊᓍᒉᓒᓗᒉᓙᓕᓊᓌᓎ"));
        }

        if (value==null)
        {
            return null;
        }

        if (value is ArrayList)
        {
            return value;
        }

        throw new PersistenceException(StringDecryptor.Decrypt("ᒮᓡᓙᓎᓌᓝᓎᓍᒉᓊᓗᒉᒪᓛᓛᓊᓢᒵᓒᓜᓝ"));
    }
}
