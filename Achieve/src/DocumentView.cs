/*
 * Renders the life plan into a read-only RichTextBox and rebuilds all of it after load and after
 * every model update. FillLifePlan clears the box and re-appends it line by line. AppendLine
 * styles each line by moving the caret to the end and setting the selection font before appending,
 * so every line keeps its own font. Commands are not handled here: each instance passes them to
 * one static router built for the type.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.Model;

/// <summary>
/// The life plan as one document: every result area with its description, and under it the goals
/// and the projects of that area (goals are the projects of goal type, as the goal tree lists them). The text is rebuilt whenever the document changes.
/// </summary>
public class DocumentView : ChildViewBase
{
	/// <summary>
	/// The document goes to the base view; InitializeComponent creates planText, which FillLifePlan
	/// needs before it can run.
	/// </summary>
	public DocumentView(DocumentModel document) : base(document)
	{
		InitializeComponent();
	}

	/// <summary>
	/// Runs once for the type, so every DocumentView shares this router and its fallback to
	/// ChildViewBase.DefaultRoute.
	/// </summary>
	static DocumentView()
	{
		DocumentView.typeDescriptor = new AttributeCommandRouter(typeof(DocumentView), null, ChildViewBase.DefaultRoute);
	}

	public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handleCode, object param)
	{
		// The shared router receives this instance as the target of the command.
		return DocumentView.typeDescriptor.Handle(this, command, handleCode, param);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// Filling after base.OnLoad means the first text appears once the base load has run.
		FillLifePlan();
	}

	protected override void ModelUpdated(DocumentChangeLevel level)
	{
		base.ModelUpdated(level);
		// The change level is not inspected, so any update, however small, rebuilds the whole
		// text.
		FillLifePlan();
	}

	/// <summary>
	/// Writes the areas in table order; goals and projects follow their area's heading.
	/// </summary>
	public void FillLifePlan()
	{
		// Clearing first keeps a rebuild from adding a second copy of the plan; with no model the
		// box stays empty.
		planText.Clear();
		if (GetModel() == null)
			return;
		ProjectDataSet database = GetModel().GetDatabase();
		// The headings are the box font made bold and enlarged: for a 10-point font, area names
		// use 14 points and the Goals and Projects subheadings use 11.
		Font headingFont = new Font(planText.Font.FontFamily, planText.Font.Size + 4, FontStyle.Bold);
		Font subheadingFont = new Font(planText.Font.FontFamily, planText.Font.Size + 1, FontStyle.Bold);

		foreach (DataRow areaRow in database.ResultAreas.Table.Rows)
		{
			// Deleted rows are skipped because reading the fields of a deleted DataRow throws.
			if (areaRow.RowState == DataRowState.Deleted)
				continue;
			ResultArea area = new ResultArea(areaRow);
			AppendLine(area.Name, headingFont);
			if (area.Description != null && area.Description.Length > 0)
				AppendLine(area.Description, planText.Font);

			// The Goals subheading is written only before the first matching goal, so an area with
			// no goals gets no subheading.
			bool first = true;
			// The whole Projects table is scanned for each area, once for goals and once for
			// projects, so the work grows as areas times projects.
			foreach (DataRow goalRow in database.Projects.Table.Rows)
			{
				if (goalRow.RowState == DataRowState.Deleted)
					continue;
				ProjectEntity goal = new ProjectEntity(goalRow);
				if (goal.ResultAreaId != area.ResultAreaId || goal.ProjectType != Dalriza.Achieve.PTA.ProjectGoalType.Goal)
					continue;
				if (first)
				{
					AppendLine("Goals", subheadingFont);
					first = false;
				}
				AppendLine("\t" + goal.Name, planText.Font);
			}

			// Reset so the Projects subheading follows the same first-match rule.
			first = true;
			foreach (DataRow projectRow in database.Projects.Table.Rows)
			{
				if (projectRow.RowState == DataRowState.Deleted)
					continue;
				ProjectEntity project = new ProjectEntity(projectRow);
				if (project.ResultAreaId != area.ResultAreaId || project.ProjectType != Dalriza.Achieve.PTA.ProjectGoalType.Project)
					continue;
				if (first)
				{
					AppendLine("Projects", subheadingFont);
					first = false;
				}
				AppendLine("\t" + project.Name, planText.Font);
			}
			// A blank line separates one area from the next.
			AppendLine(string.Empty, planText.Font);
		}
		// Appending leaves the caret at the end; this moves it back to the start of the text.
		planText.Select(0, 0);
	}

	private void AppendLine(string text, Font font)
	{
		// Putting the caret at the end makes SelectionFont apply to the text that AppendText adds,
		// not to earlier lines.
		planText.SelectionStart = planText.TextLength;
		planText.SelectionFont = font;
		planText.AppendText(text + Environment.NewLine);
	}

	#region Component Designer generated code
	private void InitializeComponent()
	{
		this.planText = new System.Windows.Forms.RichTextBox();
		this.SuspendLayout();
		// 
		// planText
		// 
		this.planText.BackColor = System.Drawing.SystemColors.Window;
		this.planText.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.planText.Dock = System.Windows.Forms.DockStyle.Fill;
		this.planText.Location = new System.Drawing.Point(0, 0);
		this.planText.Name = "planText";
		this.planText.ReadOnly = true;
		this.planText.Size = new System.Drawing.Size(640, 400);
		this.planText.TabIndex = 0;
		// 
		// DocumentView
		// 
		this.Controls.Add(this.planText);
		this.Name = "DocumentView";
		this.Size = new System.Drawing.Size(640, 400);
		this.ResumeLayout(false);
	}
	#endregion

	private static AttributeCommandRouter typeDescriptor;
	private RichTextBox planText;
}
