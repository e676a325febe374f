using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The application's hidden window: it owns the message boxes and dialogs raised while no main
/// window is active, and is never seen.
/// </summary>
public class AboutForm : Form
{
    public AboutForm()
    {
        this.FormBorderStyle = FormBorderStyle.None;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.Manual;
        this.Location = new Point(-32000, -32000);
        this.Size = new Size(1, 1);
        this.Text = Application.ProductName;
    }
}

/// <summary>
/// The About box: the product title of the edition, the version and the registered owner.
/// </summary>
public class AboutBox : Form
{
    public AboutBox()
    {
        AchieveApplication application = AchieveApplication.GetApplication();
        Label label = new Label();
        label.Dock = DockStyle.Fill;
        label.TextAlign = ContentAlignment.MiddleCenter;
        label.Text = application.ProductTitle + "\r\n" + application.CurrentRecordId + "\r\n" + application.TypedInformationForm;
        Button close = new Button();
        close.Text = "OK";
        close.Dock = DockStyle.Bottom;
        close.DialogResult = DialogResult.OK;
        close.Click += delegate { this.Close(); };
        this.Controls.Add(label);
        this.Controls.Add(close);
        this.AcceptButton = close;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ClientSize = new Size(320, 140);
        this.Text = application.ProductTitle;
    }
}
