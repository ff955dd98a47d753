/*
 * Builds a small fixed dialog in code: one label and one button. The button is both the accept
 * button and returns DialogResult.OK, so pressing Enter or clicking it closes the dialog with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor
{
	// 关于
	public class About : Form
	{
		public About()
		{
			Label label1 = new Label();
			label1.AutoSize = true;
			label1.Location = new Point(20, 20);
			label1.Text = "BelvoNor 修改程序";
			Button button1 = new Button();
			button1.Location = new Point(90, 60);
			button1.Text = "确定";
			button1.DialogResult = DialogResult.OK;
			Controls.AddRange(new Control[] {label1, button1});
			AcceptButton = button1;
			ClientSize = new Size(250, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Text = "关于";
		}
	}
}
