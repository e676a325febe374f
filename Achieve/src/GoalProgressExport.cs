using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Writes a goal's progress entries (date, type, score, text) to a comma-separated file, oldest
/// first. The goal review page's export button calls it with no file name: the user picks one.
/// </summary>
public static class GoalProgressExport
{
	public static void ExportProgress(this ProjectRecord goal, string fileName, ProjectDataSet database)
	{
		if (fileName == null)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
				dialog.FileName = goal.Title + ".csv";
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				fileName = dialog.FileName;
			}
		}

		RecordSelectCriteria criteria = new RecordSelectCriteria(true);
		criteria.AddRecordIdFilter("GoalId", RecordFilterOperator.Equal, goal.GoalId);
		criteria.AddSort("Date", true);
		ArrayList entries = database.ProgressEntries.SelectBase(criteria);

		StringBuilder text = new StringBuilder();
		text.Append("Date,Type,Score,Text").Append(AppInfo.LineSeparator);
		foreach (ScoredRecord entry in entries)
		{
			text.Append(entry.Date.ToShortDateString()).Append(',')
				.Append(StringUtil.QuoteIfNeeded(entry.TypeText)).Append(',')
				.Append(StringUtil.QuoteIfNeeded(entry.ScoreText)).Append(',')
				.Append(StringUtil.QuoteIfNeeded(entry.Text)).Append(AppInfo.LineSeparator);
		}
		File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
	}
}
