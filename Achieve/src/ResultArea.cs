/*
 * ResultArea is a record that forms a tree through its parent link. It gathers a subtree of
 * itself, its projects, its loose tasks and its child areas, and it walks up the parent chain to
 * test membership in a set of ids, with an optional memo table. It also builds slash-joined path
 * names from the root down and falls back to its category for a default resource. It supplies what
 * an information form needs to open it, keeps Importance within 0 to 100, updates ModifiedDate on
 * each change and makes a label record when none is valid. A static constructor fills a set of
 * fixed Guids.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using Dalriza.Record;

#region ResultArea

[Caption("Name")]
public class ResultArea : ResultAreaRecord, IInformationFormProvider
{
	public ResultArea(ProjectDataSet database) : base(database)
	{
		this.Init();
	}

	public ResultArea(ResultArea baseRecord) : base(baseRecord)
	{
		this.Init();
	}

	public ResultArea( DataRowView dataView, DataViewRecordList columns )
		: base( dataView, columns )
	{
		this.Init();
	}

	public ResultArea( DataRow record )
		: base( record )
	{}
	private void Init()
	{
	}

	#region CopyDeep

	public override DataRecord CopyDeep(Hashtable idMapping)
	{
		// The base copy runs first; CopyOwnedRecords then copies this record's owned records into
		// the result with the same idMapping.
		DataRecord result = base.CopyDeep(idMapping);
		this.CopyOwnedRecords(this.Database, result, idMapping);

		return result;
	}

	#endregion

	#region CanDisplayInMainForm

	public bool CanDisplayInMainForm
	{
		get
		{
			return true;
		}
	}

	#endregion

	#region FindDisplayViewContainerId

	public int FindDisplayViewContainerId
	{
		get
		{
			return (int)DocumentViewContainerId.MasterOutline;
		}
	}
	#endregion

	#region CanOpenInformationForm

	public bool CanOpenInformationForm
	{
		get
		{
			return true;
		}
	}
	#endregion

	#region GetInformationFormDetails

	public void GetInformationFormDetails(out object key, out int viewContainerId, out Type type)
	{
		key = this.RecordId;
		// The container id and form type are fixed; only the key depends on the record.
		viewContainerId = 40;
		type = typeof(RecordDetailForm);
	}
	#endregion

	#region CollectDescendants

	/// <summary>
	/// Pre-order. This area comes first, then only root projects, each adding its own tree. Next
	/// come tasks with no valid ProjectId, because tasks under a project arrive through that
	/// project. Last, each child area adds its own subtree.
	/// </summary>
	public void CollectDescendants(ArrayList result)
	{
		result.Add(this);

		foreach (ProjectEntity project in this.Projects)
		{
			if (!project.HasParent)
				project.CollectTreeItems(result);
		}

		foreach (TaskRecord task in this.Tasks)
		{
			if (!DataRecord.IsValidId(task.ProjectId))
				result.Add(task);
		}

		foreach (ResultArea debrief in this.ChildResultAreas)
		{
			debrief.CollectDescendants(result);
		}
	}

	#endregion

	#region CreateLabelBrush

	public System.Drawing.Brush CreateLabelBrush()
	{
		if (this.HasLabel)
		{
			return this.LabelDataRecord.CreateBrush();
		}
		else
		{
			// A clone is returned, so the shared system brush itself is never handed out.
			return (System.Drawing.Brush)System.Drawing.Brushes.Transparent.Clone();
		}
	}
		
	#endregion

	#region GetEffectiveResourceId

	/// <summary>
	/// Returns its own DefaultResourceId when that is valid, otherwise the category's default. With
	/// no category, the invalid own id is returned as is.
	/// </summary>
	public Guid GetEffectiveResourceId()
	{
		// If the result area does not have a default resource, we'll
		// see if its category has one.
		if (!DataRecord.IsValidId(this.DefaultResourceId))
		{
			ResourceCategoryRecord category = this.Category;
			if (category != null)
			{
				return category.GetDefaultResourceId();
			}
		}

		return this.DefaultResourceId;
	}
	#endregion

	#region PerformSearch

	public override void PerformSearch(SearchContext search, ArrayList displayFieldOrder,
		string displayField, string recordType, string containerForm, object key, object baseTable, object searchableFieldOwner)
	{
		// The path passed to search results. With no container form it is this area's own path
		// from the root; otherwise the container path is followed by this area's name.
		if (containerForm == null)
		{
			containerForm = this.DetailSyncEnabled;
		}
		else
		{
			containerForm = string.Format("{0}/{1}", containerForm, this.Name);
		}

		base.PerformSearch(search, displayFieldOrder, displayField, recordType,
			containerForm, key, baseTable, searchableFieldOwner);
	}

	#endregion

	#region ContainsResultArea

	/// <summary>
	/// Walks up the parent chain, and only the root area asks its category. Every area visited is
	/// cached with its answer, and a cached false is reused too, since only null counts as a miss.
	/// Example: categories holds A's id and C is under B, which is under A. C misses and B misses;
	/// A hits and caches true, then B and C cache true. The categories list must not be null.
	/// </summary>
	public bool ContainsResultArea(ArrayList categories, Hashtable cache)
	{
		Guid resultAreaId = this.ResultAreaId;
		object cacheValue = (cache == null) ? null : cache[resultAreaId];

		if (cacheValue != null)
			return (bool)cacheValue;
		
		if (categories.Contains(resultAreaId))
		{
			if (cache != null)
				cache[resultAreaId] = true;

			return true;
		}
		
		ResultArea masterParentResultArea = this.ParentResultArea;
		
		bool result = false;
		if (masterParentResultArea != null)
		{
			result = masterParentResultArea.ContainsResultArea(categories, cache);
		}
		else
		{
			ResourceCategoryRecord category = this.Category;
			if (category != null)
			{
				result = category.IsInCategory(categories, cache);
			}
		}

		if (cache != null)
			cache[resultAreaId] = result;
		
		return result;
	}

	#endregion

	#region OnRecordChanged

	protected override void OnRecordChanged()
	{
		base.OnRecordChanged();

		this.ModifiedDate = DateTime.Now;
	}

	#endregion

	#region ParentResultArea

	public override ResultArea ParentResultArea
	{
		get
		{
			return this.MasterParentResultArea;
		}
		set
		{
			this.SetParent(value);
		}
	}

	#endregion

	#region Importance

	public override int Importance
	{
		get
		{
			// Clamped on read and on write: a stored 150 reads as 100, and setting -5 stores 0.
			return Math.Max(0, Math.Min(100, base.Importance));
		}
		set
		{
			base.Importance = Math.Max(0, Math.Min(100, value));
		}
	}
	#endregion

	#region CategoryName

	[FieldNameAttribute("CategoryName"), Label("CategoryName")]
	public virtual string CategoryName
	{
		get
		{
			ResourceCategoryRecord category = this.Category;
			if (category != null)
				return category.Name;

			return "";
		}
	}

	#endregion

	#region DetailSyncEnabled

	public string DetailSyncEnabled
	{
		get
		{
			// Path from the root: each level adds "/@/" and its name. Example: root "Work" with
			// child "Sales" gives "Work/@/Sales"; a root gives only its name.
			ResultArea parentResultArea = this.MasterParentResultArea;

			if (parentResultArea != null)
			{
				return string.Format("{0}/{1}/{2}", parentResultArea.DetailSyncEnabled, "@", this.Name);
			}
			else
			{
				return this.Name;
			}
		}
	}
	#endregion		

	#region HasLabel

	public virtual bool HasLabel
	{
		get
		{
			return DataRecord.IsValidId(this.LabelDataId);
		}
	}
	#endregion

	#region LabelDataRecord

	public override ColorRecord LabelDataRecord
	{
		get
		{
			ColorRecord labelData = base.LabelDataRecord;
			// A missing or invalid label record is replaced by a new white-on-transparent,
			// non-hatched one, which is stored on the base, so reading this property can change
			// the record.
			if (labelData == null || !labelData.IsValid)
			{
				labelData = new ColorRecord(this.Database);
				labelData.ForeColor = System.Drawing.Color.White;
				labelData.BackColor = System.Drawing.Color.Transparent;
				labelData.IsHatch = false;

				base.LabelDataRecord = labelData;
				return labelData;
			}

			return labelData;
		}
		set
		{
			base.LabelDataRecord = value;
		}
	}

	#endregion

	#region ModifiedDate

	public override DateTime ModifiedDate 
	{ 
		get
		{
			DateTime result = base.ModifiedDate;

			if (!DataRecord.IsValidId(result))
			{
				// force any empty DateModified fields to be treated
				// as old as possible.  
				result = new DateTime(2005, 1, 1);
			}

			return result;
		}
		set
		{
			base.ModifiedDate = value;
		}
	}
		
	#endregion

	#region Predefined Guids

	static ResultArea()
	{
		// Assigned once, when the type is first used.
		Default = new Guid("4096F039-F0CA-4c2b-9CF7-494196D11735");

		BeginMeeting = new Guid("CA6CCD20-7789-4d31-80C2-D79BEEA13E8A");
		EndMeeting = new Guid("74EA605F-B86F-4886-9100-EE58113BADF5");
		AcceptBreakAction = new Guid("EC96B055-2A07-4e71-9F86-B6D3AEBC6B6A");
		PostponeBreakAction = new Guid("9505643D-F107-43ee-A2E2-CE7BAD772B60");
		VerifyNoInterupptionsAction = new Guid("2F2DD83F-6A82-40a2-B243-44A8706C40EE");
		SuggestReschedulingAction = new Guid("1F22A13F-1E96-4e4f-AB08-628F0869D28D");
		SendBreakNotificationEmailAction = new Guid("B7D8CD6C-0555-4671-A350-CD8F8346328F");
		IgnoreBreakAction = new Guid("52DD99BF-DE8A-414a-8134-CD56DAD9B16B");
		BeginMeetingAsUnscheduledAction = new Guid("14819752-E46A-462e-BC70-92E24DCBB4B3");
		EndTimeSlotAtBreakAction = new Guid("4C35579C-FFD3-4939-865C-C98958538EFB");
		GotoMeetingScheduledAppt = new Guid("2ED315B2-611E-4baf-8EA1-3B85FB0AA45A");		
	}

	public static readonly Guid Default;

	public static readonly Guid BeginMeeting;
	public static readonly Guid EndMeeting;
	public static readonly Guid AcceptBreakAction;
	public static readonly Guid PostponeBreakAction;
	public static readonly Guid VerifyNoInterupptionsAction;
	public static readonly Guid SuggestReschedulingAction;
	public static readonly Guid SendBreakNotificationEmailAction;
	public static readonly Guid IgnoreBreakAction;
	public static readonly Guid BeginMeetingAsUnscheduledAction;
	public static readonly Guid EndTimeSlotAtBreakAction;
	public static readonly Guid GotoMeetingScheduledAppt;
	
	#endregion

	#region ResultAreaStub

	public class ResultAreaStub : ResultAreaRecord.Placeholder
	{
		public ResultAreaStub() { }
	}
	#endregion
}
#endregion
