public class CreateItemCommand : AddressCollection
{
    /// <summary>
    /// Passes both arguments unchanged to AddressCollection and adds no state.
    /// </summary>
    public CreateItemCommand(ProjectDataSet administrationTables, Dalriza.Record.RecordSelectCriteria criteria) : base(administrationTables, criteria)
    {
    }
}
