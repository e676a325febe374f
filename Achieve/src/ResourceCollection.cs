/*
 * Two record collections are built from a project dataset and selection criteria. The resource
 * collection finds a resource by exact name with a linear scan of its inner list, adds a new named
 * record when none matches, and lets an optional initializer fill in new records through the
 * AdjustNewRecord hook.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using Dalriza.Record;
using Infragistics.Win;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;

public class AddressList : AddressListBase
{
	public AddressList(ProjectDataSet settings, RecordSelectCriteria criteria) 
		: base(settings, criteria)
	{
	}
}

public class ResourceCollection : ResourceCollectionBase
{
	private ResourceInitializer _initializer;

	public ResourceCollection(ProjectDataSet settings, RecordSelectCriteria criteria)
	: base(settings, criteria)
	{
	}

	public Resource FindOrAddResource(string resource)
	{
		// Null, empty and whitespace-only names return null and never add a record; other names
		// are stored untrimmed.
		if(resource == null || resource.Length <= 0 || resource.Trim().Length <= 0)
			return null;

		// Matching is exact and case-sensitive, so "Crane" and "crane " count as different
		// resources.
		Resource r = this.FindResource(resource);

		if(r == null)
		{
			r = (Resource)this.AddNew();
			r.ResourceName = resource;
		}

		return r;
	}

	public Resource FindResource(string resource)
	{
		foreach(Resource r in this.InnerList)
			if(r.ResourceName == resource)
				return r;

		return null;
	}

	protected override void AdjustNewRecord(DataRecord record)
	{
		// With no initializer set, new records are left unchanged.
		if (_initializer != null)
			_initializer.InitializeResourceRecord((Resource)record);
	}

	public virtual ResourceInitializer Initializer
	{
		get { return _initializer; }
		set { _initializer = value; }
	}
}
