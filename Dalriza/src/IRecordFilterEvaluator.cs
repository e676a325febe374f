/*
 * Contract that evaluates a RecordSelectFilter to a bool.
 */
using System.Data.SqlClient;

using Dalriza.Record;


public interface IRecordFilterEvaluator
{
    bool EvaluateFilter(RecordSelectFilter filter);
}
