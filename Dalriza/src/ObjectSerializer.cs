/*
 * Maps an object's attributed fields and properties to named store fields by reflection and uses
 * that map to save and restore object data. GetFieldMap builds a name-to-MemberSerializer table
 * per type over the whole base-type chain and caches it for SaveField, SaveAllFields,
 * GetSortedFields, RestoreField and CheckMissingFields. SaveObject fills a SaveContext from the
 * map, RestoreField loads one stored field at a time, and CheckMissingFields reports mapped
 * members the stored data lacked. Objects can take over parts of this through ISaveHooks,
 * IObjectDataBinder, IInPlaceLoader and IExtraFieldHandler. ClearCaches drops every cache so each
 * is rebuilt on next use.
 */
using System;
using System.Collections;
using System.Reflection;

public class ObjectSerializer {
    /// <summary>
    /// Per-type caches created on first use: PersistentClass lookups (null results included),
    /// sorted StoreField lists, and member maps.
    /// </summary>
    private static System.Collections.Hashtable attributeCache;
    private static Hashtable sortedFieldCache;
    private static Hashtable fieldMapCache;

    public static void ClearCaches() {
        attributeCache = null;
        sortedFieldCache = null;
        fieldMapCache = null;
    }

    /// <summary>
    /// Saving runs pre-hook, automatic binding, post-hook; a pre-hook returning false skips
    /// binding, but PostSaveObjectData still runs.
    /// </summary>
    public static SaveContext SaveObject(ObjectRecord el, object o) {
        SaveContext od = new SaveContext(el.GetDescriptor());
        bool performAutomaticBinding = true;
        if (o is ISaveHooks) {
            performAutomaticBinding = ((ISaveHooks) o).PreSaveObjectData(od);
        }

        if (performAutomaticBinding) {
            // Fixed layout saves only the descriptor's fields, in its order; Variable saves every
            // mapped member; any other layout saves nothing automatically.
            if (el.GetDescriptor().Layout == Dalriza.Model.Persistence.StoreStructureLayout.Fixed) {
                object state = null;
                foreach (StoreField f in el.GetDescriptor().Fields) {
                    // state carries the field map between SaveField calls so it is looked up once
                    // per object.
                    SaveField(o, f, od, ref state);
                }
            } else if (el.GetDescriptor().Layout == Dalriza.Model.Persistence.StoreStructureLayout.Variable) {
                SaveAllFields(o, od);
            }
        }

        // call post-save data collection
        if (o is ISaveHooks) {
            ((ISaveHooks) o).PostSaveObjectData(od);
        }
        return od;
    }

    /// <summary>
    /// state is a per-object slot: pass the same variable for every field of one object so the map
    /// is fetched once and reused.
    /// </summary>
    public static void RestoreField(object o, StoreField f, ObjectRecord p, IStoreStructureSerializer sc, ref object state) {
        bool performAutomaticBinding = true;
        if (o is IObjectDataBinder) {
            // The binder decides per field name and version; false routes the value through its
            // SetObjectData instead of the member map.
            performAutomaticBinding = ((IObjectDataBinder) o).PerformAutomaticBinding(p.GetDescriptor(), f.Name, f.Version);
        }
        if (performAutomaticBinding) {
            Hashtable t = (Hashtable) state;
            if (state == null) {
                t = ObjectSerializer.GetFieldMap(o.GetType());
                state = t;
            }
            MemberSerializer mi = (MemberSerializer) t[f.Name];
            if (mi != null) {
                mi.SetObjectData(o, f, sc);
            } else {
                // A stored field with no matching member is still read from sc and passed to
                // IExtraFieldHandler if the object implements it; otherwise the value is dropped.
                object s = ReadFieldValue(f, sc, null);
                if (o is IExtraFieldHandler) {
                    ((IExtraFieldHandler) o).SetExtraFieldData(f.Name, f.Version, s);
                }
            }
        } else {
            IObjectDataBinder bo = (IObjectDataBinder) o;
            bool performInPlaceLoad = false;
            object data = null;
            if (bo is IInPlaceLoader) {
                // An in-place loader can supply an existing object in data, which ReadFieldValue
                // fills instead of creating one; the flag is passed on to SetObjectData.
                performInPlaceLoad = ((IInPlaceLoader) bo).PerformInPlaceLoad(f.Name, f.Version, out data);
            }
            object v = null;
            if (performInPlaceLoad) {
                v = ReadFieldValue(f, sc, data);
            } else {
                v = ReadFieldValue(f, sc, null);
            }
            bo.SetObjectData(p.GetDescriptor(), f.Name, f.Version, v, performInPlaceLoad);
        }
    }
    /// <summary>
    /// l must be keyed by the names of fields that were read. For each mapped member absent from
    /// it, an IExtraFieldHandler may supply a value; if it declines, or if there is no handler and
    /// the member is not marked persisted, an exception is reported through sc with false as the
    /// second argument.
    /// </summary>
    public static void CheckMissingFields(object o, Hashtable l, IStoreStructureSerializer sc) {
        System.Collections.Hashtable t = ObjectSerializer.GetFieldMap(o.GetType());

        IExtraFieldHandler ei = o as IExtraFieldHandler;
        bool hasValue;
        foreach (MemberSerializer mi in t.Values) {
            if (!l.ContainsKey(mi.Owner.Name)) {
                if (ei != null) {
                    hasValue = ei.InitializeMissingField(mi.Owner.Name, mi.Owner.Version, mi.IsPersisted);
                    if (!hasValue) {
                        sc.GenerateException(new PersistenceException(
                            String.Format(StringDecryptor.Decrypt("ᒾᓗᓊᓋᓕᓎᒉᓝᓘᒉᓒᓗᓒᓝᓒᓊᓕᓒᓣᓎᒉᓖᓒᓜᓜᓒᓗᓐᒉᓏᓒᓎᓕᓍᒉᒐᓤᒙᓦᒐᒉᓏᓘᓛᒉᓝᓢᓙᓎᒉᒐᓤᒚᓦᒐ"), mi.Owner.Name, o.GetType().Name)), false);
                    }
                } else if (!mi.IsPersisted) {
                    sc.GenerateException(new PersistenceException(
                        String.Format(StringDecryptor.Decrypt("ᒻᓎᓚᓞᓒᓛᓎᓍᒉᓏᓒᓎᓕᓍᒉᒐᓤᒙᓦᒐᒉᓗᓘᓝᒉᓏᓘᓞᓗᓍᒉᓏᓘᓛᒉᓝᓢᓙᓎᒉᒐᓤᒚᓦᒐ"), mi.Owner.Name, o.GetType().Name)), false);
                }
            }
        }
    }

    /// <summary>
    /// Chooses by store field type: primitives via ReadValue, strings via ReadString, objects
    /// loaded into the given state object (then returned) or created by LoadObject, nullable and
    /// custom types via LoadObject; any other type returns null without reading.
    /// </summary>
    public static object ReadFieldValue(StoreField f, IStoreStructureSerializer sc, object state) {
        StoreFieldType t = f.FieldType;
        if (t.IsPrimitive) {
            StoreFieldType tbInt64 = f.FieldType;
            return tbInt64.ReadValue(sc);
        }
        StoreFieldType tbString = f.FieldType;
        if (tbString.IsString) {
            StoreFieldType tbDataTable = f.FieldType;
            return tbDataTable.ReadString(sc);
        }
        StoreFieldType tbClass = f.FieldType;
        if (tbClass.IsObject) {
            if (state != null) {
                sc.LoadExistingObject(state);
                return state;
            } else {
                return sc.LoadObject();
            }
        } else if (f.FieldType.IsNullable || f.FieldType.IsCustom) {
            return sc.LoadObject();
        }
        return null;
    }
    /// <summary>
    /// Find the predefined record ID for this object
    /// </summary>
    public static PersistentClass FindStoreAttribute(object o) {
        if (attributeCache == null) {
            attributeCache = new Hashtable();
        }

        Type t = o.GetType();
        PersistentClass result = null;
        // Walks from the runtime type through its base types and stops at the first attribute with
        // a StorageTypeId; a type with none is cached as null, which ContainsKey still counts as
        // cached, so the walk moves on to the base type.
        while (result == null && t != null) {
            bool cached = attributeCache.ContainsKey(t);
            if (cached) {
                result = (PersistentClass) attributeCache[t];
            } else {
                // Attributes are read without inheritance because the loop visits each base type
                // itself.
                object[] att = t.GetCustomAttributes(typeof(PersistentClass), false);
                foreach (object atb in att) {
                    PersistentClass attribute = (PersistentClass) atb;
                    if (attribute.StorageTypeId != null) {
                        result = attribute;
                        break;
                    }
                }
                attributeCache[t] = result;
            }
            t = t.BaseType;
        }
        return result;
    }

    public static System.Collections.ArrayList GetStoreAttributes(System.Type myType) {
        // Returns only attributes declared directly on myType and flagged StoreInSubclass; results
        // are not cached.
        object[] attributes = myType.GetCustomAttributes(typeof(PersistentClass), false);
        ArrayList result = new ArrayList(attributes.Length);

        foreach (PersistentClass ra in attributes) {
            if (ra.StoreInSubclass) {
                result.Add(ra);
            }
        }
        return result;
    }

    public static System.Collections.ArrayList GetSortedFields(object o) {
        if (sortedFieldCache == null) {
            sortedFieldCache = new Hashtable();
        }

        Type t = o.GetType();
        ArrayList result = (ArrayList) sortedFieldCache[t];
        if (result == null) {
            result = new ArrayList();
            System.Collections.Hashtable fieldMap = ObjectSerializer.GetFieldMap(t);
            foreach (MemberSerializer mi in fieldMap.Values) {
                result.Add(mi.Owner);
            }
            // Sorted with StoreField's own comparison; callers get the cached list instance, so
            // changing it changes what later calls return.
            result.Sort();
            sortedFieldCache[t] = result;
        }
        return result;
    }

    protected static void SaveField(object o, StoreField f, SaveContext p, ref object state) {
        Hashtable t = (Hashtable) state;
        if (state == null) {
            t = ObjectSerializer.GetFieldMap(o.GetType());
            state = t;
        }
        MemberSerializer mi = (MemberSerializer) t[f.Name];
        // Descriptor fields with no matching member are not saved.
        if (mi == null) {
            return;
        }
        p.AddFieldData(f, mi.GetObjectData(o));
    }

    protected static void SaveAllFields(object o, SaveContext od) {
        System.Collections.Hashtable t = ObjectSerializer.GetFieldMap(o.GetType());
        foreach (MemberSerializer f in t.Values) {
            od.AddFieldData(f.Owner, f.GetObjectData(o));
        }
    }

    /// <summary>
    /// Look for the PersistedField attribute on this member
    /// </summary>
    protected static PersistedField GetFieldAttribute(MemberInfo mi) {
        // Only the first match is used; inherit is true, so an attribute on a base declaration of
        // an overridden property is found.
        Attribute[] a = System.Attribute.GetCustomAttributes(mi, typeof(PersistedField), true);
        if (a.Length > 0) {
            return (PersistedField) a[0];
        } else {
            return null;
        }

    }

    /// <summary>
    /// Look for an ElementType attribute on this member
    /// </summary>
    protected static ElementType GetReferenceAttribute(MemberInfo mi) {
        Attribute[] a = System.Attribute.GetCustomAttributes(mi, typeof(ElementType), true);
        if (a.Length > 0) {
            return (ElementType) a[0];
        } else {
            return null;
        }
    }

    /// <summary>
    /// Look for a PersistedAttribute on this member
    /// </summary>
    protected static PersistedAttribute GetPersistedAttribute(MemberInfo mi) {
        Attribute[] a = System.Attribute.GetCustomAttributes(mi, typeof(PersistedAttribute), true);
        if (a.Length > 0) {
            return (PersistedAttribute) a[0];
        } else {
            return null;
        }
    }

    /// <summary>
    /// Figure out all the MemberInfos in this type
    /// </summary>
    protected static System.Collections.Hashtable GetFieldMap(Type t) {
        if (fieldMapCache == null) {
            fieldMapCache = new Hashtable();
        }
        System.Collections.Hashtable members = (System.Collections.Hashtable) fieldMapCache[t];
        if (members == null) {
            /// Ok, we need to figure this out now
            members = new Hashtable();
            // Each level is scanned with DeclaredOnly, including non-public members, so private
            // members of base classes are found and no member is visited twice.
            for (Type tt = t; tt != null; tt = tt.BaseType) {
                /// We need to evaluate each field in here to see if it has our data
                /// model attribute on it.
                FieldInfo[] fields = tt.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields) {
                    PersistedField fieldAttr = GetFieldAttribute(field);
                    if (fieldAttr != null) {
                        StoreField md = new StoreField(fieldAttr.Name);
                        md.SetType(field.FieldType, fieldAttr.Version);
                        ElementType elementAttr = GetReferenceAttribute(field);
                        // An ElementType target that implements IFieldDataStore is instantiated,
                        // non-public constructor allowed, only to get its store field type, which
                        // replaces the one from the member's type; the target type is passed as
                        // converter either way.
                        if (elementAttr != null && typeof(IFieldDataStore).IsAssignableFrom(elementAttr.TargetType)) {
                            IFieldDataStore sf = (IFieldDataStore) Activator.CreateInstance(elementAttr.TargetType, true);
                            md.ChangeType(sf.GetStoreFieldType());
                        }
                        System.Type converterType = elementAttr != null ? elementAttr.TargetType : null;
                        PersistedAttribute persistedAttr = GetPersistedAttribute(field);
                        // The last argument records whether PersistedAttribute is on the member.
                        MemberSerializer mi = new MemberSerializer(md, field, converterType, fieldAttr.IsOptional, persistedAttr != null);
                        // Persisted names must be unique across the hierarchy and across fields
                        // and properties; a repeat throws before the map is cached.
                        if (members.ContainsKey(md.Name)) {
                            throw new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒯᓒᓎᓕᓍᒉᒐᓤᒙᓦᒐᒉᓒᓜᒉᓍᓎᓏᓒᓗᓎᓍᒉᓖᓞᓕᓝᓒᓙᓕᓎᒉᓝᓒᓖᓎᓜᒉᓒᓗᒉᓝᓢᓙᓎᒉᒐᓤᒚᓦᒐ"), md.Name, t.Name));
                        }
                        members[md.Name] = mi;
                    }
                }
                // Properties at each level are mapped the same way, after that level's fields.
                PropertyInfo[] properties = tt.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (PropertyInfo property in properties) {
                    PersistedField fieldAttr = GetFieldAttribute(property);
                    if (fieldAttr != null) {
                        StoreField md = new StoreField(fieldAttr.Name);
                        md.SetType(property.PropertyType, fieldAttr.Version);
                        ElementType elementAttr = GetReferenceAttribute(property);
                        if (elementAttr != null && typeof(IFieldDataStore).IsAssignableFrom(elementAttr.TargetType)) {
                            IFieldDataStore sf = (IFieldDataStore) Activator.CreateInstance(elementAttr.TargetType, true);
                            md.ChangeType(sf.GetStoreFieldType());
                        }
                        System.Type converterType = elementAttr != null ? elementAttr.TargetType : null;
                        PersistedAttribute persistedAttr = GetPersistedAttribute(property);
                        MemberSerializer mi = new MemberSerializer(md, property, converterType, fieldAttr.IsOptional, persistedAttr != null);
                        if (members.ContainsKey(md.Name)) {
                            throw new PersistenceException(String.Format(StringDecryptor.Decrypt("ᒯᓒᓎᓕᓍᒉᒐᓤᒙᓦᒐᒉᓒᓜᒉᓍᓎᓏᓒᓗᓎᓍᒉᓖᓞᓕᓝᓒᓙᓕᓎᒉᓝᓒᓖᓎᓜᒉᓒᓗᒉᓝᓢᓙᓎᒉᒐᓤᒚᓦᒐ"), md.Name, t.Name));
                        }
                        members[md.Name] = mi;
                    }
                }
            }
            fieldMapCache[t] = members;
        }
        return members;
    }
}
