/// <summary>
/// Contract to open a report under a window name or to add one.
/// </summary>
public interface IReportHost {
    void ViewReport(IReport viewReport, string windowName);
    void AddReport(IReport viewReport);
}
