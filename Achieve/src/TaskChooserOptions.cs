using System;
using System.Collections;
using Dalriza.Model.Persistence;
using Dalriza.Record;
using Dalriza.Achieve.PTA;
using Dalriza.Achieve.PTA.TaskChooser;

/// <summary>
/// Represents the options associated with the task chooser.
/// </summary>
[PersistentClass(
	 "{30FE5540-DABC-4313-A7AD-ECD07CE3CB32}", 1,
	 StoreStructureLayout.Variable)]
public class TaskChooserOptions : ISaveHooks
{
	#region Fields

	/// <summary>
	/// The A–C defaults step down in thirds. D defaults to 0, which removes D-priority tasks from
	/// the score, and NA is treated like A.
	/// </summary>
	private double mPriorityMultiplierA = 1;						// = 1
	private double mPriorityMultiplierB = 0.667;					// = 2/3
	private double mPriorityMultiplierC = 0.333;					// = 1/3
	private double mPriorityMultiplierD;
	private double mPriorityMultiplierNA = 1;						// = 1

	private double mAvailabilityMoving = 0.9;						// = 0.9
	private double mAvailabilityFocused = 1.25;						// = 1.25
	private double mAvailabilityExclusive = 2.5;					// = 2.5
	private double mAvailabilityNoConstraints = 0.5;				// = 0.5
	/// <summary>
	/// Unlike the other availability values, the scheduled and in-progress values are only stored
	/// and copied in this class; none of its methods use them in a calculation.
	/// </summary>
	private double mAvailabilityScheduled = 1000;					// = 1000
	private double mAvailabilityInProgress = 100;					// = 100

	private int mTimeWindowLimit = 1000;							// = 1000
	private bool mRequireSufficientTimeForEstimatedTasks = true;	// = true
	private bool mIncludeSubtasks;
	private bool mIncludeMilestones;
	private bool mConsiderEstimatedTimeFromProjects = true;			// = true
	private bool mIncludeArchived;

	/// <summary>
	/// Status values are negative offsets, not multipliers. They are scaled by the remaining work
	/// in GetProjectStatusPenalty and GetTaskStatusPenalty.
	/// </summary>
	private double mStatusProposed = -100;							// = -100
	private double mStatusDelegated = -100;							// = -100
	private double mStatusWaiting = -50;							// = -50

	private double mNoCommitmentsHeadingSpacer = 100;				//  = 100
	private double mOtherTaskCommitmentsHeadingSpacer = 200;		//  = 200
	/// <summary>
	/// This value is far larger than the other spacers, presumably so it outranks them in scoring;
	/// only the ordering of these numbers is evident here.
	/// </summary>
	private double mTaskCommitmentsHeadingSpacer = 5000;			// = 5000
	private double mUnscheduledResidualHeadingOffset = 50;			//  = 50
	private int mTaskCommitmentsMinimumHeight = 60;					//  = 60
	private double mTaskCommitmentsLowerMargin = 20;				//  = 20

	private TaskChooserResultAreaCategoryFilter mResultAreaCategoryFilter;
	private TaskChooserDateFilterType mPredefinedDateFilter;
	/// <summary>
	/// Saved together with the other filters, and copied only through CopyBaseSettings.
	/// </summary>
	private int mMaximumNumberOfSuggestions = 7;

	private bool mUseTodayFilter;
	private bool mShowDetails = true;
	private bool mShowNotes;
	private bool mShowDueDates;
	private bool mShowProgress;
	private bool mShowStatus = true;
	private bool mShowPriority = true;
	private bool mShowCategories;
	private bool mShowTaskNames;
	private bool mShowProjectNames = true;
	private bool mShowOwners = true;

	private TaskChooserSortSource mSortSource;
	private bool mSortSourceAscending;
	private TaskChooserSortSource mSortSourceSecondary;
	private bool mSortSourceSecondaryAscending;
	private TaskChooserSortSource mSortSourceTertiary;
	private bool mSortSourceTertiaryAscending;

	private TaskChooserContextFilterStyle mContextFilterStyle;
	private string mSearchContexts = string.Empty;

	/// <summary>
	/// Starts empty rather than null, so HasContextItems is false on a new instance.
	/// </summary>
	private ArrayList mOnlyFilteredProjects = new ArrayList();

	private bool mShowHiddenItems;
	private bool mShowEmptyGroups = true;
	private bool mShowAllTasks;

	#endregion

	#region Constructor

	public TaskChooserOptions()
	{			
	}

	#endregion

	#region Methods

	/// <summary>
	/// This method copies the other options into the current options.
	/// </summary>
	/// <param name="pSource">The options that are to be copied.</param>
	public void CopyBaseSettings(TaskChooserOptions pSource)
	{
		// ShowProgress, ShowStatus, ShowPriority and ShowAllTasks are not copied here; they are
		// copied only by CopySettings.
		this.mTimeWindowLimit = pSource.mTimeWindowLimit;
		this.mRequireSufficientTimeForEstimatedTasks = pSource.mRequireSufficientTimeForEstimatedTasks;
		this.mIncludeSubtasks = pSource.mIncludeSubtasks;
		this.mIncludeMilestones = pSource.mIncludeMilestones;
		this.mConsiderEstimatedTimeFromProjects = pSource.mConsiderEstimatedTimeFromProjects;
		this.mIncludeArchived = pSource.mIncludeArchived;

		this.mResultAreaCategoryFilter = pSource.mResultAreaCategoryFilter;
		this.mPredefinedDateFilter = pSource.mPredefinedDateFilter;
		this.mMaximumNumberOfSuggestions = pSource.mMaximumNumberOfSuggestions;

		this.mUseTodayFilter = pSource.mUseTodayFilter;
		this.mShowDetails = pSource.mShowDetails;
		this.mShowNotes = pSource.mShowNotes;
		this.mShowDueDates = pSource.mShowDueDates;
		this.mShowOwners = pSource.mShowOwners;
		this.mShowCategories = pSource.mShowCategories;
		this.mShowTaskNames = pSource.mShowTaskNames;
		this.mShowProjectNames = pSource.mShowProjectNames;
		this.mShowHiddenItems = pSource.mShowHiddenItems;
		this.mShowEmptyGroups = pSource.mShowEmptyGroups;

		this.mSortSource = pSource.mSortSource;
		this.mSortSourceSecondary = pSource.mSortSourceSecondary;
		this.mSortSourceTertiary = pSource.mSortSourceTertiary;
		this.mSortSourceAscending = pSource.mSortSourceAscending;
		this.mSortSourceSecondaryAscending = pSource.mSortSourceSecondaryAscending;
		this.mSortSourceTertiaryAscending = pSource.mSortSourceTertiaryAscending;

		this.mContextFilterStyle = pSource.mContextFilterStyle;
		this.mSearchContexts = pSource.mSearchContexts;
		
		// The list itself is shared, not copied. After this call, AddContextItem or
		// ClearContextItems on either instance changes both.
		this.mOnlyFilteredProjects = pSource.mOnlyFilteredProjects;

	}


	/// <summary>
	/// This method copies just the weighting options of one TaskChooserOptions
	/// into the current TaskChooserOptions.
	/// </summary>
	/// <param name="pSource">The options that are to be copied.</param>
	/// <param name="pAlsoCopyNonWeighting">Include non weighting options also?</param>
	public void CopySettings(TaskChooserOptions pSource, bool pAlsoCopyNonWeighting)
	{
		this.mPriorityMultiplierA = pSource.mPriorityMultiplierA;
		this.mPriorityMultiplierB = pSource.mPriorityMultiplierB;
		this.mPriorityMultiplierC = pSource.mPriorityMultiplierC;
		this.mPriorityMultiplierD = pSource.mPriorityMultiplierD;
		this.mPriorityMultiplierNA = pSource.mPriorityMultiplierNA;

		this.mAvailabilityMoving = pSource.mAvailabilityMoving;
		this.mAvailabilityFocused = pSource.mAvailabilityFocused;
		this.mAvailabilityExclusive = pSource.mAvailabilityExclusive;
		this.mAvailabilityNoConstraints = pSource.mAvailabilityNoConstraints;
		this.mAvailabilityScheduled = pSource.mAvailabilityScheduled;
		this.mAvailabilityInProgress = pSource.mAvailabilityInProgress;

		this.mStatusProposed = pSource.mStatusProposed;
		this.mStatusDelegated = pSource.mStatusDelegated;
		this.mStatusWaiting = pSource.mStatusWaiting;

		this.mNoCommitmentsHeadingSpacer = pSource.mNoCommitmentsHeadingSpacer;
		this.mOtherTaskCommitmentsHeadingSpacer = pSource.mOtherTaskCommitmentsHeadingSpacer;
		this.mUnscheduledResidualHeadingOffset = pSource.mUnscheduledResidualHeadingOffset;
		this.mTaskCommitmentsMinimumHeight = pSource.mTaskCommitmentsMinimumHeight;
		this.mTaskCommitmentsLowerMargin = pSource.mTaskCommitmentsLowerMargin;

		// Only these three display flags count as weighting settings. The remaining Show* flags
		// are copied only through CopyBaseSettings.
		this.mShowProgress = pSource.mShowProgress;
		this.mShowStatus = pSource.mShowStatus;
		this.mShowPriority = pSource.mShowPriority;

		// Copied here rather than in CopyBaseSettings, so it still moves across when
		// pAlsoCopyNonWeighting is false.
		this.mTaskCommitmentsHeadingSpacer = pSource.mTaskCommitmentsHeadingSpacer;

		this.mShowAllTasks = pSource.mShowAllTasks;

		if (pAlsoCopyNonWeighting)
		{
			// Runs after the weighting fields are copied. Because CopyBaseSettings does not touch
			// any of the fields copied above, the order of the two steps does not affect the
			// result.
			this.CopyBaseSettings(pSource); 
		}
	}


	#region ISaveHooks Members

	/// <summary>
	/// Called prior to saving the object's data to the data source. Subclasses wishing 
	/// to perform pre-processing prior to the save must override this method.
	/// </summary>
	/// <param name="pStore">A reference to the SaveContext that is preparing to secure
	/// the objects data.</param>
	/// <returns>True if the subclass successfully processed this call. False otherwise.</returns>
	public bool PreSaveObjectData(SaveContext pStore)
	{
		// Every value is written with the same second argument of 0. Enum values are stored as int
		// casts, so the underlying numbers of those enums become part of the stored data.
		pStore.AddFieldData(StringDecoder.Decode("ᒪᒻᓊᓗᓐᓎᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mPriorityMultiplierA);
		pStore.AddFieldData(StringDecoder.Decode("ᒫᒻᓊᓗᓐᓎᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mPriorityMultiplierB);
		pStore.AddFieldData(StringDecoder.Decode("ᒬᒻᓊᓗᓐᓎᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mPriorityMultiplierC);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᒻᓊᓗᓐᓎᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mPriorityMultiplierD);
		pStore.AddFieldData(StringDecoder.Decode("ᒾᓗᓙᓛᓒᓘᓛᓒᓝᓒᓣᓎᓍᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mPriorityMultiplierNA);

		pStore.AddFieldData(StringDecoder.Decode("ᒾᓗᓛᓊᓗᓔᓎᓍᒹᓛᓒᓘᓛᓒᓝᓢᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mAvailabilityMoving);
		pStore.AddFieldData(StringDecoder.Decode("ᒽᓊᓜᓔᒹᓛᓒᓘᓛᓒᓝᓢᒻᓊᓗᓔᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛᒼᓙᓊᓌᓎ"), 0, this.mAvailabilityFocused);
		pStore.AddFieldData(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒻᓊᓗᓔᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛᒼᓙᓊᓌᓎ"), 0, this.mAvailabilityExclusive);
		pStore.AddFieldData(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒲᓖᓙᓘᓛᓝᓊᓗᓌᓎᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛᒼᓙᓊᓌᓎ"), 0, this.mAvailabilityNoConstraints);

		pStore.AddFieldData(StringDecoder.Decode("ᒹᓛᓒᓘᓛᓒᓝᓢᒼᓌᓘᓛᓎᒿᓊᓕᓞᓎ"), 0, this.mAvailabilityScheduled);
		pStore.AddFieldData(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒹᓛᓒᓘᓛᓒᓝᓢᒼᓌᓘᓛᓎᒿᓊᓕᓞᓎ"), 0, this.mAvailabilityInProgress);

		pStore.AddFieldData(StringDecoder.Decode("ᒷᓞᓖᓋᓎᓛᒸᓏᒮᓗᓝᓛᓒᓎᓜ"), 0, this.mTimeWindowLimit);
		pStore.AddFieldData(StringDecoder.Decode("ᒲᓗᓌᓕᓞᓍᓎᒬᓑᓒᓕᓍᓛᓎᓗᒲᓗᒰᓛᓒᓍ"), 0, this.mRequireSufficientTimeForEstimatedTasks);
		pStore.AddFieldData(StringDecoder.Decode("ᒯᓒᓕᓝᓎᓛᒮᓗᓝᓛᓒᓎᓜᒾᓜᓒᓗᓐᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ"), 0, this.mIncludeSubtasks);
		pStore.AddFieldData(StringDecoder.Decode("ᒯᓒᓕᓝᓎᓛᒮᓗᓝᓛᓒᓎᓜᒽᓘᒯᓒᓝᒲᓗᒹᓛᓘᓓᓎᓌᓝᒫᓕᓘᓌᓔ"), 0, this.mIncludeMilestones);
		pStore.AddFieldData(StringDecoder.Decode("ᒸᓟᓎᓛᓛᓒᓍᓎᒸᓟᓎᓛᓍᓞᓎᒮᓗᓝᓛᓒᓎᓜ"), 0, this.mConsiderEstimatedTimeFromProjects);
		pStore.AddFieldData(StringDecoder.Decode("ᒸᓟᓎᓛᓛᓒᓍᓎᒫᓎᓑᓒᓗᓍᒼᓌᓑᓎᓍᓞᓕᓎᒮᓗᓝᓛᓒᓎᓜ"), 0, this.mIncludeArchived);

		pStore.AddFieldData(StringDecoder.Decode("ᒹᓘᓜᓝᓙᓘᓗᓎᓍᒼᓝᓊᓝᓞᓜᒹᓎᓗᓊᓕᓝᓢᒿᓊᓕᓞᓎ"), 0, this.mStatusProposed);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᓎᓕᓎᓐᓊᓝᓎᓍᒼᓝᓊᓝᓞᓜᒹᓎᓗᓊᓕᓝᓢᒿᓊᓕᓞᓎ"), 0, this.mStatusDelegated);
		pStore.AddFieldData(StringDecoder.Decode("ᓀᓊᓒᓝᓒᓗᓐᒼᓝᓊᓝᓞᓜᒹᓎᓗᓊᓕᓝᓢᒿᓊᓕᓞᓎ"), 0, this.mStatusWaiting);

		pStore.AddFieldData(StringDecoder.Decode("ᒸᓟᓎᓛᓍᓞᓎᒼᓌᓘᓛᓎᒫᓘᓗᓞᓜ"), 0, this.mNoCommitmentsHeadingSpacer);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᓎᓊᓍᓕᓒᓗᓎᒼᓌᓘᓛᓎᒫᓘᓗᓞᓜ"), 0, this.mOtherTaskCommitmentsHeadingSpacer);
		pStore.AddFieldData(StringDecoder.Decode("ᒽᓊᓛᓐᓎᓝᒮᓗᓍᒭᓊᓝᓎᒼᓌᓘᓛᓎᒫᓘᓗᓞᓜ"), 0, this.mUnscheduledResidualHeadingOffset);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᓎᓊᓍᓕᓒᓗᓎᒫᓘᓗᓞᓜᒭᓊᓢᒻᓊᓗᓐᓎ"), 0, this.mTaskCommitmentsMinimumHeight);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓝᓊᓛᓝᒭᓊᓝᓎᒼᓌᓘᓛᓎᒫᓘᓗᓞᓜ"), 0, this.mTaskCommitmentsLowerMargin);

		// Stored as its underlying int value, so renumbering TaskChooserResultAreaCategoryFilter
		// would change how existing saved values are read.
		pStore.AddFieldData(StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒬᓊᓝᓎᓐᓘᓛᓢᒯᓒᓕᓝᓎᓛ"), 0, (int)this.mResultAreaCategoryFilter);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᓊᓝᓎᒯᓒᓕᓝᓎᓛᒽᓢᓙᓎ"), 0, (int)this.mPredefinedDateFilter);
		pStore.AddFieldData(StringDecoder.Decode("ᒭᓞᓎᒼᓘᓘᓗᒭᓊᓢᒼᓙᓊᓗ"), 0, this.mMaximumNumberOfSuggestions);

		pStore.AddFieldData(StringDecoder.Decode("ᒭᒹᓛᓒᓘᓛᓒᓝᓢᒼᓎᓕᓎᓌᓝᓊᓋᓕᓎ"), 0, this.mUseTodayFilter);
		pStore.AddFieldData(StringDecoder.Decode("ᒲᓗᓌᓕᓞᓍᓎᒹᓛᓘᓓᓎᓌᓝᓜᒲᓗᒵᓒᓜᓝ"), 0, this.mShowDetails);
		pStore.AddFieldData(StringDecoder.Decode("ᒲᓗᓌᓕᓞᓍᓎᒰᓘᓊᓕᓜᒲᓗᒵᓒᓜᓝ"), 0, this.mShowNotes);
		pStore.AddFieldData(StringDecoder.Decode("ᒸᓗᓕᓢᒲᓗᓌᓕᓞᓍᓎᒲᓝᓎᓖᓜᓀᓒᓝᓑᒭᓎᓊᓍᓕᓒᓗᓎᓜ"), 0, this.mShowDueDates);
		pStore.AddFieldData(StringDecoder.Decode("ᒪᓙᓙᓕᓢᒹᓛᓒᓘᓛᓒᓝᓢᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛᒽᓘᒭᓊᓝᓎᒫᓘᓗᓞᓜ"), 0, this.mShowProgress);
		pStore.AddFieldData(StringDecoder.Decode("ᒾᓜᓎᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒹᓛᓒᓘᓛᓒᓝᓢᒲᓗᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mShowStatus);
		pStore.AddFieldData(StringDecoder.Decode("ᒲᓗᓌᓕᓞᓍᓎᒰᓘᓊᓕᒹᓛᓒᓘᓛᓒᓝᓢᒶᓞᓕᓝᓒᓙᓕᓒᓎᓛ"), 0, this.mShowPriority);
		pStore.AddFieldData(StringDecoder.Decode("ᒸᓗᓕᓢᒼᓑᓘᓠᒷᓎᓡᓝᒲᓝᓎᓖᒯᓘᓛᒹᓛᓘᓓᓎᓌᓝ"), 0, this.mShowCategories);
		pStore.AddFieldData(StringDecoder.Decode("ᒾᓜᓎᒽᓊᓜᓔᒵᓒᓜᓝᒸᓛᓍᓎᓛᒯᓘᓛᒷᓎᓡᓝᒹᓛᓘᓓᓎᓌᓝᒲᓝᓎᓖᓜ"), 0, this.mShowTaskNames);
		pStore.AddFieldData(StringDecoder.Decode("ᒰᓛᓘᓞᓙᒻᓎᓕᓊᓝᓎᓍᒷᓎᓡᓝᒪᓌᓝᓒᓘᓗᒻᓎᓖᓒᓗᓍᓎᓛᓜ"), 0, this.mShowProjectNames);

		pStore.AddFieldData(StringDecoder.Decode("ᒯᓘᓌᓞᓜᒼᓌᓘᓛᓎᒫᓘᓗᓞᓜ"), 0, this.mTaskCommitmentsHeadingSpacer);

		pStore.AddFieldData(StringDecoder.Decode("ᒸᓗᓕᓢᒯᓘᓌᓞᓜᒲᓝᓎᓖᓜ"), 0, this.mShowHiddenItems);
		pStore.AddFieldData(StringDecoder.Decode("ᒲᓗᓑᓎᓛᓒᓝᒹᓊᓛᓎᓗᓝᒬᓘᓗᓝᓎᓡᓝᓜᒯᓘᓛᒶᓊᓝᓌᓑᓒᓗᓐ"), 0, this.mShowEmptyGroups);
		pStore.AddFieldData(StringDecoder.Decode("ᒸᓗᓕᓢᒸᓗᓎᒲᓝᓎᓖᒼᓑᓊᓛᓒᓗᓐᒪᓗᓌᓎᓜᓝᓘᓛᒭᓎᓊᓍᓕᓒᓗᓎ"), 0, this.mShowOwners);

		// The sort sources are stored as ints. The ascending flags are saved along with them, key
		// by key, for each of the three levels.
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒼᓘᓞᓛᓌᓎᒚ"), 0, (int)this.mSortSource);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒚᒪᓜᓌᓎᓗᓍᓒᓗᓐ"), 0, this.mSortSourceAscending);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒼᓘᓞᓛᓌᓎᒛ"), 0, (int)this.mSortSourceSecondary);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒛᒪᓜᓌᓎᓗᓍᓒᓗᓐ"), 0, this.mSortSourceSecondaryAscending);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒼᓘᓞᓛᓌᓎᒜ"), 0, (int)this.mSortSourceTertiary);
		pStore.AddFieldData(StringDecoder.Decode("ᒼᓘᓛᓝᒜᒪᓜᓌᓎᓗᓍᓒᓗᓐ"), 0, this.mSortSourceTertiaryAscending);

		pStore.AddFieldData(StringDecoder.Decode("ᒾᓜᓎᒽᒬᒹᓛᓒᓘᓛᓒᓝᓢᒬᓘᓕᓘᓛᓒᓗᓐ"), 0, this.mShowAllTasks);

		// Returning false leaves the actual save to the base class, as the documentation above
		// describes.
		return false; // Let the base class secure the data
	}


	/// <summary>
	/// Called after to saving the object's data to the data source. Subclasses wishing 
	/// to perform post-processing after the save must override this method.
	/// </summary>
	/// <param name="pStore">A reference to the SaveContext that is securing
	/// the objects data.</param>
	public void PostSaveObjectData(SaveContext pStore)
	{
	}

	#endregion


	/// <summary>
	/// This method gets the relevent task priority multiplier given the
	/// specified task priority.
	/// </summary>
	/// <param name="pPriority">The task priority.</param>
	/// <returns>
	/// The multiplier for the given priority.
	/// </returns>
	public double GetPriorityFactor(Dalriza.Record.PriorityRange pPriority)
	{
		switch (pPriority)
		{
			case Dalriza.Record.PriorityRange.A: return this.mPriorityMultiplierA;
			case Dalriza.Record.PriorityRange.B: return this.mPriorityMultiplierB;
			case Dalriza.Record.PriorityRange.C: return this.mPriorityMultiplierC;
			case Dalriza.Record.PriorityRange.D: return this.mPriorityMultiplierD;
			case Dalriza.Record.PriorityRange.None: return this.mPriorityMultiplierNA;
			// Priorities with no configured multiplier are left neutral at 1.0 instead of being
			// dropped. Note that D defaults to 0, so a D-priority task scores 0 unless
			// PriorityMultiplierD is set.
			default: return 1.0;
		}
	}


	/// <summary>
	/// This method gets the relevent availability multiplier given the specified parameters.
	/// </summary>
	/// <param name="pWithinAvailabilityLimit">Indicates if within the availability limit or not.</param>
	/// <returns>
	/// The relevant multiplier.
	/// </returns>
	public double GetActiveDiscountFactor(bool pWithinAvailabilityLimit)
	{
		// Items outside the availability limit are not discounted. Only items within the limit are
		// scaled by AvailabilityMoving, which is 0.9 by default.
		if (!pWithinAvailabilityLimit)
			return 1.0;

		return this.mAvailabilityMoving;
	}


	/// <summary>
	/// Gets the availability mutiplier.
	/// </summary>
	/// <param name="pMinutesRequired">The pMinutesRequired of the task.</param>
	/// <param name="pAvailability">The type of pAvailability.</param>
	/// <returns>
	/// The availability based pMinutesRequired.
	/// </returns>
	public double GetLevelFactor(int pMinutesRequired, bool pAvailability)
	{
		if (pAvailability)
		{
			// Scales the required minutes into a factor clamped to [0, 1]. With the default
			// AvailabilityExclusive of 2.5 and 101 minutes: 1 - (2.5 / 2500) * 100 = 1 - 0.1 =
			// 0.9. A factor of 0 is reached at 1001 minutes, and values of 1 minute or less clamp
			// to 1.
			return (System.Math.Max(0.0, System.Math.Min(1.0, 1.0 - ((this.AvailabilityExclusive / 2500) * (pMinutesRequired - 1)))));
		}
		else
		{
			// Same formula as the branch above but using AvailabilityFocused. With the default
			// 1.25 and 101 minutes: 1 - (1.25 / 2500) * 100 = 0.95, and the factor only reaches 0
			// at 2001 minutes.
			return (System.Math.Max(0.0, System.Math.Min(1.0, 1.0 - ((this.AvailabilityFocused / 2500) * (pMinutesRequired - 1)))));
		}
	}

	/// <summary>
	/// Gets the pTimeIncrement mutiplier.
	/// </summary>
	/// <param name="pTimeIncrement">The requested pTimeIncrement.</param>
	/// <returns>
	/// The pTimeIncrement based multiplier.
	/// </returns>
	public double GetPercentageFactor(int pTimeIncrement)
	{
		// The factor falls as pTimeIncrement drops below 100 and is clamped to [0, 1]. With the
		// default AvailabilityNoConstraints of 0.5 and an increment of 60: 1 - 0.005 * 40 = 0.8.
		// An increment of 100 or more gives 1, and 0 gives 0.5.
		return System.Math.Max(0.0, System.Math.Min(1.0, 1.0 - (this.AvailabilityNoConstraints / 100) * (100 - pTimeIncrement)));
	}


	/// <summary>
	/// This method gets the relevent project status multiplier given the specified project
	/// status.
	/// </summary>
	/// <param name="pStatus">The project status.</param>
	/// <returns>
	/// The multiplier for the given status.
	/// </returns>
	public double GetProjectStatusPenalty(double pTaskCompletion, Dalriza.Achieve.PTA.ProjectStatus pStatus)
	{
		// Statuses not listed in the switch keep this 0.0, meaning no penalty.
		double result = 0.0;

		// The penalty shrinks as the work is completed and is never reversed in sign. A completion
		// of 0.25 keeps 75% of the status value, and a completion of 1 or more gives a weight of
		// 0, so no penalty applies.
		double taskWeight = System.Math.Max(0.0, (1.0 - pTaskCompletion));

		switch (pStatus)
		{
			case Dalriza.Achieve.PTA.ProjectStatus.Delegated: result = taskWeight * this.mStatusDelegated; break;
			// Postponed falls through to Proposed, so both statuses share mStatusProposed.
			// Changing StatusProposed therefore affects postponed projects too.
			case Dalriza.Achieve.PTA.ProjectStatus.Postponed:
			case Dalriza.Achieve.PTA.ProjectStatus.Proposed: result = taskWeight * this.mStatusProposed; break;
			case Dalriza.Achieve.PTA.ProjectStatus.Waiting: result = taskWeight * this.mStatusWaiting; break;
		}

		return result;
	}


	/// <summary>
	/// This method gets the relevent task status multiplier given the specified task
	/// status.
	/// </summary>
	/// <param name="pStatus">The task status.</param>
	/// <returns>
	/// The multiplier for the given status.
	/// </returns>
	public double GetTaskStatusPenalty(double pTaskCompletion, Dalriza.Achieve.PTA.TaskStatus pStatus)
	{
		// Any task status not handled by the switch returns 0.0, so it adds no penalty.
		double result = 0.0;

		double taskWeight = System.Math.Max(0.0, (1.0 - pTaskCompletion));

		switch (pStatus)
		{
			case Dalriza.Achieve.PTA.TaskStatus.Delegated: result = taskWeight * this.mStatusDelegated; break;
			// As in the project version, postponed tasks use the proposed value. For example, with
			// the default -100 and a completion of 0.4, the result is 0.6 * -100 = -60.
			case Dalriza.Achieve.PTA.TaskStatus.Postponed: result = taskWeight * this.mStatusProposed; break;
			case Dalriza.Achieve.PTA.TaskStatus.Proposed: result = taskWeight * this.mStatusProposed; break;
			case Dalriza.Achieve.PTA.TaskStatus.Waiting: result = taskWeight * this.mStatusWaiting; break;
		}

		return result;
	}


	/// <summary>
	/// This method collects items into the filtered list.
	/// </summary>
	/// <param name="pInfoItem">The item to be added.</param>
	public void AddContextItem(object pInfoItem)
	{
		// Re-creates the list if it has been set to null, so an add never fails on a missing list.
		if (this.mOnlyFilteredProjects == null)
		{
			this.mOnlyFilteredProjects = new ArrayList();
		}

		this.mOnlyFilteredProjects.Add(pInfoItem);
	}


	/// <summary>
	/// This method clears the collected items and indicates if there were any.
	/// </summary>
	public bool ClearContextItems()
	{
		// Makes sure the list exists, so that after this call OnlyFilteredProjects is never null.
		if (this.mOnlyFilteredProjects == null)
		{
			this.mOnlyFilteredProjects = new ArrayList();
		}

		int count = this.mOnlyFilteredProjects.Count;

		this.mOnlyFilteredProjects.Clear();

		// Reports whether anything was removed. Calling it on an empty list returns false.
		return (count != 0);
	}


	/// <summary>
	/// This method retrieves the criteria names for logging.
	/// </summary>
	public string BuildSortDescription()
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

		Dalriza.Achieve.PTA.TaskChooser.TaskChooserSortSource sortSource = this.SortSource;
		bool sortSourceAscending = this.SortSourceAscending;
		// A lower level is described only when every level above it is set. For example, a
		// tertiary sort is ignored whenever the secondary sort is Default.
		if (sortSource != TaskChooserSortSource.Default)
		{
			stringBuilder.Append(EnumDescription.GetName(sortSource));
			if (sortSourceAscending)
			{
				stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒪᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
			}
			else
			{
				stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒭᓎᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
			}
			// Reuses the same local variables for the next level down. The nested structure keeps
			// the levels in primary, secondary, tertiary order, with each additional level
			// preceded by a separator.
			sortSource = this.SortSourceSecondary;
			sortSourceAscending = this.SortSourceSecondaryAscending;
			if (sortSource != TaskChooserSortSource.Default)
			{
				stringBuilder.Append(StringDecoder.Decode("ᒕᒉ"));
				stringBuilder.Append(EnumDescription.GetName(sortSource));
				if (sortSourceAscending)
				{
					stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒪᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
				}
				else
				{
					stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒭᓎᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
				}
				sortSource = this.SortSourceTertiary;
				sortSourceAscending = this.SortSourceTertiaryAscending;
				if (sortSource != TaskChooserSortSource.Default)
				{
					stringBuilder.Append(StringDecoder.Decode("ᒕᒉ"));
					stringBuilder.Append(EnumDescription.GetName(sortSource));
					if (sortSourceAscending)
					{
						stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒪᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
					}
					else
					{
						stringBuilder.Append(StringDecoder.Decode("ᒉᒑᒭᓎᓜᓌᓎᓗᓍᓒᓗᓐᒒ"));
					}
				}
			}
		}
		else
		{
			// When no primary sort is set, a fixed text is returned in place of any criteria.
			stringBuilder.Append(StringDecoder.Decode("ᒭᓎᓏᓊᓞᓕᓝ"));
		}

		return stringBuilder.ToString();
	}

	#endregion

	#region Properties

	/// <summary>
	/// The priority multiplier associated with the 'A' priority.
	/// </summary>
	public double PriorityMultiplierA
	{
		get { return this.mPriorityMultiplierA; }
		set { this.mPriorityMultiplierA = value; }
	}

	/// <summary>
	/// The priority multiplier associated with the 'B' priority.
	/// </summary>
	public double PriorityMultiplierB
	{
		get { return this.mPriorityMultiplierB; }
		set { this.mPriorityMultiplierB = value; }
	}

	/// <summary>
	/// The priority multiplier associated with the 'C' priority.
	/// </summary>
	public double PriorityMultiplierC
	{
		get { return this.mPriorityMultiplierC; }
		set { this.mPriorityMultiplierC = value; }
	}

	/// <summary>
	/// The priority multiplier associated with the 'D' priority.
	/// </summary>
	public double PriorityMultiplierD
	{
		get { return this.mPriorityMultiplierD; }
		set { this.mPriorityMultiplierD = value; }
	}

	/// <summary>
	/// The priority multiplier associated with the 'NA' priority.
	/// </summary>
	public double PriorityMultiplierNA
	{
		get { return this.mPriorityMultiplierNA; }
		set { this.mPriorityMultiplierNA = value; }
	}

	/// <summary>
	/// The availability multiplier associated with 'moving' tasks.
	/// </summary>
	public double AvailabilityMoving
	{
		get { return this.mAvailabilityMoving; }
		set { this.mAvailabilityMoving = value; }
	}

	/// <summary>
	/// The availability multiplier associated with 'scheduled' tasks.
	/// </summary>
	public double AvailabilityScheduled
	{
		get { return this.mAvailabilityScheduled; }
		set { this.mAvailabilityScheduled = value; }
	}

	/// <summary>
	/// The availability multiplier associated with 'inprogress' tasks.
	/// </summary>
	public double AvailabilityInProgress
	{
		get { return this.mAvailabilityInProgress; }
		set { this.mAvailabilityInProgress = value; }
	}

	/// <summary>
	/// The availability multiplier associated with 'focused' tasks.
	/// </summary>
	public double AvailabilityFocused
	{
		get { return this.mAvailabilityFocused; }
		set { this.mAvailabilityFocused = value; }
	}

	/// <summary>
	/// The availability multiplier associated with 'exclusive' tasks.
	/// </summary>
	public double AvailabilityExclusive
	{
		get { return this.mAvailabilityExclusive; }
		set { this.mAvailabilityExclusive = value; }
	}

	/// <summary>
	/// The pTimeWindowLimit indicates the number of minutes into the future that
	/// should be considered when presenting tasks to work on.
	/// </summary>
	public int TimeWindowLimit
	{
		get { return this.mTimeWindowLimit; }
		set { this.mTimeWindowLimit = value; }
	}

	/// <summary>
	/// The availability multiplier associated with unconstrained tasks.
	/// </summary>
	public double AvailabilityNoConstraints
	{
		get { return this.mAvailabilityNoConstraints; }
		set { this.mAvailabilityNoConstraints = value; }
	}

	/// <summary>
	/// States if tasks that are not schedulable due to timing constraints
	/// should be presented to the user.
	/// </summary>
	public bool RequireSufficientTimeForEstimatedTasks
	{
		get { return this.mRequireSufficientTimeForEstimatedTasks; }
		set { this.mRequireSufficientTimeForEstimatedTasks = value; }
	}

	public bool IncludeSubtasks
	{
		get { return this.mIncludeSubtasks; }
		set { this.mIncludeSubtasks = value; }
	}

	public bool IncludeMilestones
	{
		get { return this.mIncludeMilestones; }
		set { this.mIncludeMilestones = value; }
	}

	/// <summary>
	/// Indicates that the estimated time of the project itself should be considered when
	/// evaluating tasks that are within the scope of the project.
	/// </summary>
	public bool ConsiderEstimatedTimeFromProjects
	{
		get { return this.mConsiderEstimatedTimeFromProjects; }
		set { this.mConsiderEstimatedTimeFromProjects = value; }
	}

	public bool IncludeArchived
	{
		get { return this.mIncludeArchived; }
		set { this.mIncludeArchived = value; }
	}

	/// <summary>
	/// The offset applied in qualification for proposed and postponed items.
	/// </summary>
	public double StatusProposed
	{
		get { return this.mStatusProposed; }
		set { this.mStatusProposed = value; }
	}

	/// <summary>
	/// The offset applied in qualification for delegated items.
	/// </summary>
	public double StatusDelegated
	{
		get { return this.mStatusDelegated; }
		set { this.mStatusDelegated = value; }
	}

	/// <summary>
	/// The offset applied in qualification for waiting items.
	/// </summary>
	public double StatusWaiting
	{
		get { return this.mStatusWaiting; }
		set { this.mStatusWaiting = value; }
	}

	/// <summary>
	/// The score value assigned to the presence or absense of commitments spacer.
	/// </summary>
	public double NoCommitmentsHeadingSpacer
	{
		get { return this.mNoCommitmentsHeadingSpacer; }
		set { this.mNoCommitmentsHeadingSpacer = value; }
	}

	/// <summary>
	/// The score value assigned to the presence or absense of commitments spacer.
	/// </summary>
	public double OtherTaskCommitmentsHeadingSpacer
	{
		get { return this.mOtherTaskCommitmentsHeadingSpacer; }
		set { this.mOtherTaskCommitmentsHeadingSpacer = value; }
	}

	/// <summary>
	/// Used for the unscheduled residual in order to make it rank lower within the # commitments scale.
	/// </summary>
	public double UnscheduledResidualHeadingOffset
	{
		get { return this.mUnscheduledResidualHeadingOffset; }
		set { this.mUnscheduledResidualHeadingOffset = value; }
	}

	/// <summary>
	/// The minimum height of the commitments section.
	/// </summary>
	public int TaskCommitmentsMinimumHeight
	{
		get { return this.mTaskCommitmentsMinimumHeight; }
		set { this.mTaskCommitmentsMinimumHeight = value; }
	}

	/// <summary>
	/// The maximum limit for a margin that is applied to the end of the commitments (lower margin).
	/// </summary>
	public double TaskCommitmentsLowerMargin
	{
		get { return this.mTaskCommitmentsLowerMargin; }
		set { this.mTaskCommitmentsLowerMargin = value; }
	}

	/// <summary>
	/// The score value assigned to the presence or absense of commitments.
	/// </summary>
	public double TaskCommitmentsHeadingSpacer
	{
		get { return this.mTaskCommitmentsHeadingSpacer; }
		set { this.mTaskCommitmentsHeadingSpacer = value; }
	}

	/// <summary>
	/// The filter for the result area categories to be presented as candidates for work.
	/// </summary>
	public TaskChooserResultAreaCategoryFilter ResultAreaCategoryFilter
	{
		get { return this.mResultAreaCategoryFilter; }
		set { this.mResultAreaCategoryFilter = value; }
	}

	/// <summary>
	/// The predefined filter to narrow the potential tasks for work.
	/// </summary>
	public TaskChooserDateFilterType PredefinedDateFilter
	{
		get { return this.mPredefinedDateFilter; }
		set { this.mPredefinedDateFilter = value; }
	}

	/// <summary>
	/// The maximum number of suggestions presented as potential work items.
	/// </summary>
	public int MaximumNumberOfSuggestions
	{
		get { return this.mMaximumNumberOfSuggestions; }
		set { this.mMaximumNumberOfSuggestions = value; }
	}

	public bool UseTodayFilter
	{
		get { return this.mUseTodayFilter; }
		set { this.mUseTodayFilter = value; }
	}

	public bool ShowDetails
	{
		get { return this.mShowDetails; }
		set { this.mShowDetails = value; }
	}

	public bool ShowNotes
	{
		get { return this.mShowNotes; }
		set { this.mShowNotes = value; }
	}

	public bool ShowDueDates
	{
		get { return this.mShowDueDates; }
		set { this.mShowDueDates = value; }
	}

	public bool ShowOwners
	{
		get { return this.mShowOwners; }
		set { this.mShowOwners = value; }
	}

	public bool ShowProgress
	{
		get { return this.mShowProgress; }
		set { this.mShowProgress = value; }
	}

	public bool ShowStatus
	{
		get { return this.mShowStatus; }
		set { this.mShowStatus = value; }
	}

	public bool ShowPriority
	{
		get { return this.mShowPriority; }
		set { this.mShowPriority = value; }
	}

	public bool ShowCategories
	{
		get { return this.mShowCategories; }
		set { this.mShowCategories = value; }
	}

	public bool ShowProjectNames
	{
		get { return this.mShowProjectNames; }
		set { this.mShowProjectNames = value; }
	}

	public bool ShowTaskNames
	{
		get { return this.mShowTaskNames; }
		set { this.mShowTaskNames = value; }
	}

	/// <summary>
	/// Indicates if a primary sort order is set.
	/// </summary>
	public bool HasSortSource
	{
		// Compares against the enum's zero value. This relies on Default being 0 if it is to agree
		// with the Default check in BuildSortDescription.
		get { return this.mSortSource != 0; }
	}

	/// <summary>
	/// The sort order for the results (primary).
	/// </summary>
	public TaskChooserSortSource SortSource
	{
		get { return this.mSortSource; }
		set { this.mSortSource = value; }
	}

	/// <summary>
	/// Ascending indicator for the sort order of the results (primary).
	/// </summary>
	public bool SortSourceAscending
	{
		get { return this.mSortSourceAscending; }
		set { this.mSortSourceAscending = value; }
	}

	/// <summary>
	/// The sort order for the results (secondary).
	/// </summary>
	public TaskChooserSortSource SortSourceSecondary
	{
		get { return this.mSortSourceSecondary; }
		set { this.mSortSourceSecondary = value; }
	}

	/// <summary>
	/// Ascending indicator for the sort order of the results (secondary).
	/// </summary>
	public bool SortSourceSecondaryAscending
	{
		get { return this.mSortSourceSecondaryAscending; }
		set { this.mSortSourceSecondaryAscending = value; }
	}

	/// <summary>
	/// The sort order for the results (tertiary).
	/// </summary>
	public TaskChooserSortSource SortSourceTertiary
	{
		get { return this.mSortSourceTertiary; }
		set { this.mSortSourceTertiary = value; }
	}

	/// <summary>
	/// Ascending indicator for the sort order of the results (tertiary).
	/// </summary>
	public bool SortSourceTertiaryAscending
	{
		get { return this.mSortSourceTertiaryAscending; }
		set { this.mSortSourceTertiaryAscending = value; }
	}

	/// <summary>
	/// The filter for the context style.
	/// </summary>
	public TaskChooserContextFilterStyle ContextFilterStyle
	{
		get { return this.mContextFilterStyle; }
		set { this.mContextFilterStyle = value; }
	}

	/// <summary>
	/// The contexts for searching/filtering purposes.
	/// </summary>
	public string SearchContexts
	{
		get { return this.mSearchContexts; }
		set { this.mSearchContexts = value; }
	}

	/// <summary>
	/// The collected items for filtering purposes.
	/// </summary>
	public ArrayList OnlyFilteredProjects
	{
		// Read-only property, but it returns the live list, so callers can change its contents
		// directly. The value can be null only if the field was set to null elsewhere;
		// AddContextItem and ClearContextItems both replace a null list.
		get { return this.mOnlyFilteredProjects; }
	}

	public bool ShowHiddenItems
	{
		get { return this.mShowHiddenItems; }
		set { this.mShowHiddenItems = value; }
	}

	public bool ShowEmptyGroups
	{
		get { return this.mShowEmptyGroups; }
		set { this.mShowEmptyGroups = value; }
	}

	public bool ShowAllTasks
	{
		get { return this.mShowAllTasks; }
		set { this.mShowAllTasks = value; }
	}

	/// <summary>
	/// Indicates if any items have been collected.
	/// </summary>
	public bool HasContextItems
	{
		// Guards against null so it can be read before any item has been added.
		get { return this.mOnlyFilteredProjects != null && this.mOnlyFilteredProjects.Count > 0; }
	}


	#endregion

}
