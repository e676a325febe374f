/*
 * Writes a DataTable's columns and primary key to a binary stream and reads them back in the same
 * order: column count, each column, key length, then each key column's ordinal.
 */
using System;
using System.Data;
using System.IO;
using TXTextControl;

public class DataTableSchemaSerializer {
    //Helper functions
    public static void WriteSchema(BinaryWriter bw, DataTable dt) {
        bw.Write(dt.Columns.Count);
        foreach (DataColumn dc in dt.Columns) {
            DataColumnSerializer.WriteColumn(bw, dc);
        }
        //Save the Primary key info if any
        bw.Write(dt.PrimaryKey.Length);
        foreach (DataColumn dc in dt.PrimaryKey) {
            bw.Write(dc.Ordinal);
        }
    }

    public static void ReadSchema(int sv, BinaryReader br, DataTable dt) {
        int Count = br.ReadInt32();
        for (int i = 0;i < Count; i++) {
            dt.Columns.Add(DataColumnSerializer.ReadColumn(sv, br));
        }
        // Ordinals index dt.Columns, so they match only if dt had no columns before reading; a
        // zero length leaves dt's key as it was.
        int PKSize = br.ReadInt32();
        if (PKSize > 0) {
            DataColumn[] pk = new DataColumn[PKSize];
            for (int j = 0;j < PKSize; j++) {
                int ord = br.ReadInt32();
                pk[j] = dt.Columns[ord];
            }
            dt.PrimaryKey = pk;
        }
    }
}
