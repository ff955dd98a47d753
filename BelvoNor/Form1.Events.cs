/*
 * Handles events for the editor form. Each ID spinner first writes back the record still shown in
 * the fields, if its name box is non-empty, an owner is selected and cannotSave is false. It then
 * shows the name for the new ID, calls the matching Set method and stores the ID in a g_id field.
 * Menu items reuse button handlers. The portrait controls turn the period dropdown index into a
 * period number by adding 47.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace BelvoNor
{
	public partial class Form1 : Form
	{
        void cbxCityId_ValueChanged(object sender, EventArgs e)
        {
            // Without this write-back, edits made to the previous city would be lost once the
            // fields are refilled for the new ID; setting cannotSave turns it off.
            if (tbxCityName.Text != "" && cbxCityBelong.SelectedIndex >= 0 && !cannotSave)
            {
                SaveCityData();
            }
            tbxCityName.Text = cityname[(int)cbxCityId.Value];
            SetCityData();
            // Assigned only after the save and the reload, so until this line g_idCity still holds
            // the previous ID.
            g_idCity=(int)cbxCityId.Value;
        }

        void cbxGoodId_ValueChanged(object sender, EventArgs e)
        {
            if (tbxGoodName.Text != "" && cbxGoodAppearCityId.SelectedIndex >= 0 && !cannotSave)
            {
                SaveGoodData();
            }
            tbxGoodName.Text = goodname[(int)cbxGoodId.Value];
            SetGoodData();
            g_idGood=(int)cbxGoodId.Value;
        }

        void cbxSaveHeroId_ValueChanged(object sender, EventArgs e)
        {
            if (tbxSaveHeroName.Text != "" && cbxSaveHeroBelong.SelectedIndex >= 0 && !cannotSave)
            {
                SaveSavHeroData();
            }
            // Hero names are looked up by savPeriod as well as by ID, so the same ID can show a
            // different name in another save period.
            tbxSaveHeroName.Text = heroname[savPeriod, (int)cbxSaveHeroId.Value];
            SetSavHeroData();
            g_idSavHero=(int)cbxSaveHeroId.Value;
        }

        void cbxSaveCityId_ValueChanged(object sender, EventArgs e)
        {
            if (tbxSaveCityName.Text != "" && cbxSaveCityBelong.SelectedIndex >= 0 && !cannotSave)
            {
                SaveSavCityData();
            }
            tbxSaveCityName.Text = cityname[(int)cbxSaveCityId.Value];
            SetSavCityData();
            g_idSavCity=(int)cbxSaveCityId.Value;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the designer components; a finalizer call skips
			// them and goes straight to the base class.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
        void lIB库ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs the same handler as button5, then switches the main tab control to its first
            // page.
            button5_Click_1(sender, e);
            tbcMain.SelectedIndex = 0;
        }
        void 存档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            button7_Click_1(sender, e);
            tbcMain.SelectedIndex = 1;
        }

        void lIB库ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            button6_Click(sender,e);
        }

        void 存档ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            button2_Click(sender, e);
        }

        void lIB库ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            button6_Click(sender, e);
        }

        void 存档ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            button2_Click(sender, e);
        }

        void button8_Click(object sender, EventArgs e)
        {
            // Flushes the hero currently shown before UpdateHeroSav runs, so an edit made without
            // moving the spinner is still included in the save.
            if (tbxSaveHeroName.Text != "" && cbxSaveHeroBelong.SelectedIndex >= 0 && !cannotSave)
            {
                SaveSavHeroData();
            }
            UpdateHeroSav();
            MessageBox.Show("保存成功");
        }

        void button9_Click(object sender, EventArgs e)
        {
            if (tbxSaveCityName.Text != "" && cbxSaveCityBelong.SelectedIndex >= 0 && !cannotSave)
            {
                SaveSavCityData();
            }
            UpdateCitySav();
            MessageBox.Show("保存成功");
        }

        void 修改教程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://guides.example/newslist_5_1.html");
        }

        void 修改限制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("本修改程序不支持新数据的增加，只允许数据修改，因此支持的数据范围为武将0-199 城池0-37 道具0-32，因此凡是超出这数组的修改均不会被程序支持");
        }
        void button10_Click(object sender, EventArgs e)
        {
            if (openFileDialog4.ShowDialog() == DialogResult.OK)
            {
                string pic = openFileDialog4.FileName;
                textBox2.Text = pic;
                // The old image is disposed before it is replaced, because Image.FromFile keeps
                // its file open until disposal.
                if (pbxHead.Image != null) pbxHead.Image.Dispose();
                pbxHead.Image = System.Drawing.Image.FromFile(pic);
            }
        }

        void button11_Click(object sender, EventArgs e)
        {
            // For example, dropdown index 0 gives period 47 and index 2 gives period 49.
            int period = cbxHeadPeriod.SelectedIndex + 47;
            int id = (int)cbxHeadId.Value;
            InitResPic(period, id, 0);
            SaveHead(period, id);
        }

        void button12_Click(object sender, EventArgs e)
        {
            int period = cbxHeadPeriod.SelectedIndex + 47;
            int id = (int)cbxHeadId.Value;
            ChangePicByte(period, id);
            MessageBox.Show("保存成功");
        }

        void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking radioButton2 below raises this event again, and this early return stops
            // that second call from showing the message.
            if (!radioButton2.Checked) return;
            radioButton2.Checked = false;
            MessageBox.Show("暂不支持");
            radioButton1.Checked = true;
        }
        void cbxHeadId_ValueChanged(object sender, EventArgs e)
        {
            int period = cbxHeadPeriod.SelectedIndex + 47;
            int id = (int)cbxHeadId.Value;
            ShowInBox(period, id);
        }

        void cbxHeadPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            int period = cbxHeadPeriod.SelectedIndex + 47;
            // Prepares the portraits for IDs 0 to 199 of the new period before any of them is
            // displayed.
            for (int i = 0; i < 200; i++)
            {
                InitResPic(period, i, 0);
            }
            // 先准备好头像再显示，id已是0时也要重画
            cbxHeadId.Value = 0;
            // If the value really changed, cbxHeadId_ValueChanged has already drawn the portrait
            // once, so in that case it is drawn twice.
            ShowInBox(period, 0);
        }

        void button13_Click(object sender, EventArgs e)
        {
            int period = cbxHeadPeriod.SelectedIndex + 47;
            // Cancelling the folder dialog exports nothing and shows no message.
            if (folderBrowserDialog2.ShowDialog() == DialogResult.OK)
            {
                string dir = folderBrowserDialog2.SelectedPath;
                for (int i = 0; i < 200; i++)
                {
                    // Each ID is prepared just before it is saved into the chosen folder, so this
                    // loop does not rely on the dropdown handler having run first.
                    InitResPic(period, i, 0);
                    SaveHeadAuto(period, i, dir);
                }
                MessageBox.Show("导出成功");
            }
        }
	}
}
