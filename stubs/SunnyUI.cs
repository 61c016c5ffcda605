// Stand-in for the Sunny.UI controls, which no registry serves here: each one is the plain Windows Forms
// control it extends, and UIEditForm adds the dialog's OK and Cancel buttons.
using System.Windows.Forms;

namespace Sunny.UI
{
	public class UIForm : Form { }
	public class UITabControl : TabControl { }
	public class UITextBox : TextBox { }
	public class UILabel : Label { }
	public class UISymbolButton : Button { }
	public class UICheckBox : CheckBox { }
	public class UIComboBox : ComboBox { }
	public class UIProcessBar : ProgressBar { }
	public class UIDataGridView : DataGridView { }

	public class UIEditForm : UIForm
	{
		protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
		protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

		public UIEditForm()
		{
			var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
			bar.Controls.AddRange(new Control[] { btnCancel, btnOK });
			Controls.Add(bar);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}
	}
}
