using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The motivation slide show: a list of entries (a file, the name of the item it belongs to and
/// its caption) shown one after another. Tools > Motivation Images builds the list from the
/// options of ImportOptionsForm; the goal and result area pages and the planning wizards show the
/// images attached to one item.
/// </summary>
public static class ImportHelpers
{
	/// <summary>
	/// One file of the slide show.
	/// </summary>
	public class ImportEntry
	{
		private string fileName;
		private string ownerName;
		private string caption;

		public ImportEntry(string fileName, string ownerName, string caption)
		{
			this.fileName = fileName;
			this.ownerName = ownerName;
			this.caption = caption;
		}

		public string FileName
		{
			get { return fileName; }
		}

		public string OwnerName
		{
			get { return ownerName; }
		}

		public string Caption
		{
			get { return caption; }
		}
	}

	/// <summary>
	/// Shows the entries one after another; an empty list shows nothing.
	/// </summary>
	public static void ShowSlideShow(ArrayList entries)
	{
		if (entries == null || entries.Count == 0)
			return;
		new SlideShowForm(entries).Show();
	}

	/// <summary>
	/// Shows the images attached to one item (goal, dream, project or result area) in their order;
	/// an item without images shows nothing.
	/// </summary>
	public static void ShowOwnerImages(ProjectDataSet database, Guid ownerId)
	{
		ArrayList images = new ArrayList();
		foreach (ImageEntryRecord image in database.Images.SelectBase(null))
		{
			if (image.OwnerId == ownerId)
				images.Add(image);
		}
		images.Sort(new ImageOrderComparer());

		ArrayList entries = new ArrayList(images.Count);
		foreach (ImageEntryRecord image in images)
			entries.Add(new ImportEntry(image.StaticPath, string.Empty, image.Caption));
		ShowSlideShow(entries);
	}

	public static void ShowOwnerImages(DocumentModel document, Guid ownerId)
	{
		ShowOwnerImages(document.GetDatabase(), ownerId);
	}

	private class ImageOrderComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((ImageEntryRecord)x).Order.CompareTo(((ImageEntryRecord)y).Order);
		}
	}

	/// <summary>
	/// The slide show window: the picture, its caption and item, Previous / Next. A file that is
	/// not a picture is named and opens with its program on a double click.
	/// </summary>
	private class SlideShowForm : Form
	{
		private ArrayList entries;
		private int index;
		private PictureBox picture;
		private Label captionLabel;
		private Button previousButton;
		private Button nextButton;

		public SlideShowForm(ArrayList entries)
		{
			this.entries = entries;

			picture = new PictureBox();
			picture.Dock = DockStyle.Fill;
			picture.SizeMode = PictureBoxSizeMode.Zoom;
			picture.BackColor = Color.Black;
			picture.DoubleClick += new EventHandler(OnPictureDoubleClick);

			captionLabel = new Label();
			captionLabel.Dock = DockStyle.Fill;
			captionLabel.TextAlign = ContentAlignment.MiddleCenter;

			previousButton = new Button();
			previousButton.Text = "<";
			previousButton.Dock = DockStyle.Left;
			previousButton.Width = 40;
			previousButton.Click += new EventHandler(OnPreviousClick);

			nextButton = new Button();
			nextButton.Text = ">";
			nextButton.Dock = DockStyle.Right;
			nextButton.Width = 40;
			nextButton.Click += new EventHandler(OnNextClick);

			Panel bottom = new Panel();
			bottom.Dock = DockStyle.Bottom;
			bottom.Height = 32;
			bottom.Controls.Add(captionLabel);
			bottom.Controls.Add(previousButton);
			bottom.Controls.Add(nextButton);

			Controls.Add(picture);
			Controls.Add(bottom);
			ClientSize = new Size(640, 480);
			StartPosition = FormStartPosition.CenterScreen;
			KeyPreview = true;
			Text = Application.ProductName;
			ShowEntry(0);
		}

		public void ShowEntry(int entryIndex)
		{
			index = entryIndex;
			ImportEntry entry = (ImportEntry)entries[index];
			Image old = picture.Image;
			picture.Image = null;
			if (old != null)
				old.Dispose();

			string text = entry.Caption;
			try
			{
				picture.Image = Image.FromFile(entry.FileName);
			}
			catch (Exception)
			{
				// Not a picture (or gone): the file is named instead.
				text = string.IsNullOrEmpty(text) ? entry.FileName : text + " (" + entry.FileName + ")";
			}
			if (!string.IsNullOrEmpty(entry.OwnerName))
				text = string.IsNullOrEmpty(text) ? entry.OwnerName : entry.OwnerName + ": " + text;
			captionLabel.Text = text;
			previousButton.Enabled = index > 0;
			nextButton.Enabled = index < entries.Count - 1;
		}

		private void OnPreviousClick(object sender, EventArgs e)
		{
			if (index > 0)
				ShowEntry(index - 1);
		}

		private void OnNextClick(object sender, EventArgs e)
		{
			if (index < entries.Count - 1)
				ShowEntry(index + 1);
		}

		private void OnPictureDoubleClick(object sender, EventArgs e)
		{
			if (picture.Image == null)
			{
				try
				{
					System.Diagnostics.Process.Start(((ImportEntry)entries[index]).FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, Text);
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Space)
				OnNextClick(this, EventArgs.Empty);
			else if (e.KeyCode == Keys.Left)
				OnPreviousClick(this, EventArgs.Empty);
			else if (e.KeyCode == Keys.Escape)
				Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && picture.Image != null)
				picture.Image.Dispose();
			base.Dispose(disposing);
		}
	}
}
