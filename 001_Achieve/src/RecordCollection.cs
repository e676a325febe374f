using Dalriza.Record;
using Dalriza.Record.Exceptions;
using Dalriza.Record.DAO.Factory;
using Dalriza.Record.BO.Factory;
using Dalriza.Record.BO;
using Dalriza.Record.DAO.Factory;
using Dalriza.Record.DAO;
using Dalriza.Record.Criteria;
using Dalriza.Framework.Collections;
using Dalriza.Framework.Exceptions;

/// <summary>
/// Adds no members of its own; all behaviour comes from the base collection.
/// </summary>
public class RecordCollection : RecordViewCustomizationCollection {
    /// <summary>
    /// Both arguments go to the base constructor unchanged, with no checks here.
    /// </summary>
    public RecordCollection(ProjectDataSet r, Dalriza.Record.RecordSelectCriteria c) : base(r, c) {
    }
}
