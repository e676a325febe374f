/*
 * Builds a priority list over the projects in a data set. Initialize selects and sorts the
 * projects, wraps each in a ScheduledProject keyed by project id and feeds them to the
 * PriorityList returned by GetPrioritizer. Initialize must run before the maintenance passes,
 * because they iterate the selected list.
 */
using Dalriza.Record;

using System.Collections;
using System.Windows.Forms;

public class PrioritizedProjectList
{
	private ArrayList                              mProjectList;
	private ProjectScheduler                       mScheduler;
	private PriorityList                           mList = new PriorityList();
    private Hashtable                              mMap = new Hashtable();

	
	public PrioritizedProjectList(ProjectScheduler pScheduler)
	{
		mScheduler = pScheduler;
	}

    public void Initialize(ProjectDataSet pDataSet)
    {
        RecordSelectCriteria _rsc = new RecordSelectCriteria(true);
        _rsc.AddSort(new RecordSelectSort(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢ"), true));
        mProjectList = pDataSet.Projects.SelectBase(_rsc);
        GeneratePrioritizedList();
    }

    /// <summary>
    /// Returns null for an id that was never mapped.
    /// </summary>
    public ScheduledProject GetNode(object pId)
    {
        return (ScheduledProject)mMap[pId];
    }
	
	public void RepairOrphans()
	{
		foreach (ProjectEntity _proj in mProjectList)
			if (!_proj.HasParent)
				_proj.UpdateIfRoot();
	}
	
	public void CheckConsistency()
	{
		foreach (ProjectEntity _proj in mProjectList)
		{
			_proj.PerformConsistencyCheck();
			_proj.EndEdit();
		}
	}
	
	public void UpdateEffortDriven(bool pForce)
	{
		foreach (ProjectEntity _proj in mProjectList)
		{
			// Projects that are not effort driven are recalculated on every call; effort-driven
			// ones only when pForce is true.
			if (!_proj.EffortDriven || pForce)
				_proj.RecalculateEffort(true);
		}
	}

	/// <summary>
	/// Runs in three passes, so every node is in mMap before any Load call, and a duplicate project
	/// id keeps the last wrapper. Hashtable value order is unspecified, so additions to mList need
	/// not follow the sorted selection order.
	/// </summary>
	protected virtual void GeneratePrioritizedList()
	{
        ScheduledProject _pp;

		//For each project in the plan model
		foreach (ProjectEntity _proj in mProjectList)
		{
			//Construct the prioritizable project
            _pp = new ScheduledProject(_proj, mScheduler);
			
			//Stuff the prioritizable project into the hash table
			mMap[_proj.ProjectId] = _pp;
		}	

		//For each prioritized project, establish the parent-child hierarchy
		foreach (ScheduledProject _loaded in mMap.Values)
			_loaded.Load();

        foreach (ScheduledProject _listed in mMap.Values)
            mList.Add(_listed, this);
	}
	
	public PriorityList GetPrioritizer()
	{
		return mList;
	}
}
