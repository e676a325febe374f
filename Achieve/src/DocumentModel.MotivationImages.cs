/// <summary>
/// The choices of Tools > Motivation Images (ImportOptionsForm): which items' images are shown
/// (result areas, current goals, achieved goals) and the pictures of a folder (all, or a number
/// picked at random). Kept in the application's preferences under "Options/MotivationImages/...".
/// </summary>
public partial class DocumentModel
{
    public bool MotivationImagesAreas
    {
        get { return GetOption("MotivationImages/Areas", true); }
        set { SetOption("MotivationImages/Areas", value); }
    }

    public bool MotivationImagesGoals
    {
        get { return GetOption("MotivationImages/Goals", true); }
        set { SetOption("MotivationImages/Goals", value); }
    }

    public bool MotivationImagesProjects
    {
        get { return GetOption("MotivationImages/Projects", false); }
        set { SetOption("MotivationImages/Projects", value); }
    }

    public bool MotivationImagesFolder
    {
        get { return GetOption("MotivationImages/Folder", false); }
        set { SetOption("MotivationImages/Folder", value); }
    }

    public string MotivationImagesFolderPath
    {
        get { return GetOption("MotivationImages/FolderPath", string.Empty); }
        set { SetOption("MotivationImages/FolderPath", value); }
    }

    public int MotivationImagesFolderCount
    {
        get { return GetOption("MotivationImages/FolderCount", 10); }
        set { SetOption("MotivationImages/FolderCount", value); }
    }

    public bool MotivationImagesFolderRandom
    {
        get { return GetOption("MotivationImages/FolderRandom", true); }
        set { SetOption("MotivationImages/FolderRandom", value); }
    }
}
