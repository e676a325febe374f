using System;

/// <summary>
/// The settings the records read from the document: when a deadline counts as close or soon,
/// whether a child follows its parent project's deadline reminder, and the priority new items
/// take. They are kept in the preferences.
/// </summary>
public partial class DocumentModel
{
    private const string CloseToDeadlineKey = "Schedule/CloseToDeadline";
    private const string DueSoonKey = "Schedule/DueSoon";
    private const string ChildrenFollowParentProjectKey = "Schedule/ChildrenFollowParentProject";
    private const string DefaultPriorityKey = "Defaults/Priority";

    private static Dalriza.Model.Preferences GetDataPreferences()
    {
        return ModelApplication.Instance != null ? ModelApplication.Instance.Preferences : null;
    }

    private static int GetDataSetting(string key, int defaultValue)
    {
        Dalriza.Model.Preferences preferences = GetDataPreferences();
        return preferences != null && preferences.HasProperty(key) ? preferences.Int(key) : defaultValue;
    }

    /// <summary>
    /// Days before its deadline from which an item is close to its deadline.
    /// </summary>
    public int CloseToDeadline
    {
        get { return GetDataSetting(CloseToDeadlineKey, 3); }
    }

    /// <summary>
    /// Days before its deadline from which an item is due soon.
    /// </summary>
    public int DueSoon
    {
        get { return GetDataSetting(DueSoonKey, 7); }
    }

    /// <summary>
    /// Whether giving a project a deadline also switches its reminder on.
    /// </summary>
    public bool ChildrenFollowParentProject
    {
        get
        {
            Dalriza.Model.Preferences preferences = GetDataPreferences();
            return preferences != null && preferences.HasProperty(ChildrenFollowParentProjectKey)
                ? preferences.Boolean(ChildrenFollowParentProjectKey) : true;
        }
    }

    /// <summary>
    /// The priority new items take.
    /// </summary>
    public PrioritySetting Priority
    {
        get
        {
            return new PrioritySetting(GetDataSetting(DefaultPriorityKey,
                ScheduleRecordBase.PriorityFromText(StringDecoder.Decode("ᒪᒚ"))));
        }
    }

    /// <summary>
    /// A priority setting: the value and its text.
    /// </summary>
    public class PrioritySetting
    {
        private int value;

        public PrioritySetting(int value)
        {
            this.value = value;
        }

        public int Value
        {
            get { return value; }
        }

        public string Name
        {
            get { return ScheduleRecordBase.PriorityToText(value); }
        }
    }
}
