/*
 * Contract that turns stored field data, plus table name, flags, store type and target type, into
 * a loaded object.
 */
using System;
using Dalriza.Record;

public interface IFieldDataLoader {
    object LoadFieldData(
    object oSharedData, // original shared data
    string sDatabaseFieldTableName,
    int nDatabaseFlags,
    StoreFieldType eqStoreDataType,
    object oStoredDate,
    System.Type updateType,
    bool isKeyReference);
}
