using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve.Model;

/// <summary>
/// The automatic backup of the options (AutomatedBackupSettings): a saved data file is copied into
/// the backup folder once a day.
/// </summary>
public partial class DocumentModel
{
    /// <summary>
    /// When backups are on and a folder is set, copies the saved file into it as
    /// "name_yyyy-MM-dd.ext" unless today's copy is there, keeps the newest DailyBackupRotation
    /// copies of the file, and warns when the folder holds more than BackupFileCountWarning files.
    /// </summary>
    private void BackUpSavedFile(string savedFile)
    {
        AutomatedBackupSettings backups = AutomatedBackupSettings;
        if (!backups.Enabled || backups.BackupPath == null || backups.BackupPath.Trim().Length == 0)
            return;
        string name = Path.GetFileNameWithoutExtension(savedFile);
        string extension = Path.GetExtension(savedFile);
        string copy = Path.Combine(backups.BackupPath, name + "_" + DateTime.Today.ToString("yyyy-MM-dd") + extension);
        if (File.Exists(copy))
            return;
        Directory.CreateDirectory(backups.BackupPath);
        File.Copy(savedFile, copy);
        string[] copies = Directory.GetFiles(backups.BackupPath, name + "_????-??-??" + extension);
        Array.Sort(copies, StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < copies.Length - backups.DailyBackupRotation; i++)
            File.Delete(copies[i]);
        int count = Directory.GetFiles(backups.BackupPath).Length;
        if (count > backups.BackupFileCountWarning)
        {
            AppInfo.ShowMessage(string.Format("The backup folder {0} holds {1} files. Consider removing old backups.", backups.BackupPath, count),
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
