using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.menuStrip1 = new MenuStrip();
			this.打开ToolStripMenuItem = new ToolStripMenuItem();
			this.lIB库ToolStripMenuItem = new ToolStripMenuItem();
			this.存档ToolStripMenuItem = new ToolStripMenuItem();
			this.保存ToolStripMenuItem = new ToolStripMenuItem();
			this.lIB库ToolStripMenuItem1 = new ToolStripMenuItem();
			this.存档ToolStripMenuItem1 = new ToolStripMenuItem();
			this.另存为ToolStripMenuItem = new ToolStripMenuItem();
			this.lIB库ToolStripMenuItem2 = new ToolStripMenuItem();
			this.存档ToolStripMenuItem2 = new ToolStripMenuItem();
			this.帮助ToolStripMenuItem = new ToolStripMenuItem();
			this.修改教程ToolStripMenuItem = new ToolStripMenuItem();
			this.修改限制ToolStripMenuItem = new ToolStripMenuItem();
			this.关于天际边三国霸业修改程序ToolStripMenuItem = new ToolStripMenuItem();
			this.tbcMain = new TabControl();
			this.tabPage1 = new TabPage();
			this.textBox1 = new TextBox();
			this.button5 = new Button();
			this.button6 = new Button();
			this.tabControl1 = new TabControl();
			this.tabPage3 = new TabPage();
			this.cbxHeroPeriod = new ComboBox();
			this.cbxHeroId = new NumericUpDown();
			this.tbxHeroName = new TextBox();
			this.cbxHeroBelong = new ComboBox();
			this.tbxHeroDegree = new TextBox();
			this.tbxHeroForce = new TextBox();
			this.tbxHeroIQ = new TextBox();
			this.tbxHeroDevotion = new TextBox();
			this.cbxHeroCharacter = new ComboBox();
			this.cbxHeroArmsType = new ComboBox();
			this.tbxHeroAge = new TextBox();
			this.button1 = new Button();
			this.tabPage4 = new TabPage();
			this.cbxCityPeriod = new ComboBox();
			this.cbxCityId = new NumericUpDown();
			this.tbxCityName = new TextBox();
			this.cbxCityBelong = new ComboBox();
			this.tbxCityPeopleDevotion = new TextBox();
			this.tbxCityAvoidCalamity = new TextBox();
			this.tbxCityFarmingLimit = new TextBox();
			this.tbxCityFarming = new TextBox();
			this.tbxCityCommerceLimit = new TextBox();
			this.tbxCityCommerce = new TextBox();
			this.tbxCityPopulationLimit = new TextBox();
			this.tbxCityPopulation = new TextBox();
			this.tbxCityMoney = new TextBox();
			this.tbxCityFood = new TextBox();
			this.tbxCityMothballArms = new TextBox();
			this.button3 = new Button();
			this.tabPage5 = new TabPage();
			this.cbxGoodPeriod = new ComboBox();
			this.cbxGoodId = new NumericUpDown();
			this.tbxGoodName = new TextBox();
			this.cbxGoodUseFlag = new ComboBox();
			this.tbxGoodAt = new TextBox();
			this.tbxGoodIQ = new TextBox();
			this.tbxGoodMove = new TextBox();
			this.cbxGoodArm = new ComboBox();
			this.tbxGoodAppearYear = new TextBox();
			this.cbxGoodSearchId = new ComboBox();
			this.cbxGoodAppearCityId = new ComboBox();
			this.button4 = new Button();
			this.tabPage6 = new TabPage();
			this.cbxHeadPeriod = new ComboBox();
			this.cbxHeadId = new NumericUpDown();
			this.pbxHead = new PictureBox();
			this.radioButton1 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.textBox2 = new TextBox();
			this.button10 = new Button();
			this.button11 = new Button();
			this.button12 = new Button();
			this.button13 = new Button();
			this.tabPage2 = new TabPage();
			this.tbxSavPos = new TextBox();
			this.button7 = new Button();
			this.cbxSaveId = new ComboBox();
			this.button2 = new Button();
			this.tbcSav = new TabControl();
			this.tabPage7 = new TabPage();
			this.cbxSaveHeroId = new NumericUpDown();
			this.tbxSaveHeroName = new TextBox();
			this.cbxSaveHeroBelong = new ComboBox();
			this.tbxSaveHeroDegree = new TextBox();
			this.tbxSaveHeroForce = new TextBox();
			this.tbxSaveHeroIQ = new TextBox();
			this.tbxSaveHeroDevotion = new TextBox();
			this.cbxSaveHeroCharacter = new ComboBox();
			this.cbxSaveHeroArmsType = new ComboBox();
			this.tbxSaveHeroAge = new TextBox();
			this.button8 = new Button();
			this.tabPage8 = new TabPage();
			this.cbxSaveCityId = new NumericUpDown();
			this.tbxSaveCityName = new TextBox();
			this.cbxSaveCityBelong = new ComboBox();
			this.cbxSaveCityPeopleDevotion = new ComboBox();
			this.tbxSaveCityAvoidCalamity = new TextBox();
			this.tbxSaveCityFarmingLimit = new TextBox();
			this.tbxSaveCityFarming = new TextBox();
			this.tbxSaveCityCommerceLimit = new TextBox();
			this.tbxSaveCityCommerce = new TextBox();
			this.tbxSaveCityPopulationLimit = new TextBox();
			this.tbxSaveCityPopulation = new TextBox();
			this.tbxSaveCityMoney = new TextBox();
			this.tbxSaveCityFood = new TextBox();
			this.tbxSaveCityMothballArms = new TextBox();
			this.button9 = new Button();
			this.openFileDialog2 = new OpenFileDialog();
			this.saveFileDialog1 = new SaveFileDialog();
			this.openFileDialog4 = new OpenFileDialog();
			this.saveFileDialog2 = new SaveFileDialog();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.folderBrowserDialog2 = new FolderBrowserDialog();
			this.SuspendLayout();
			this.打开ToolStripMenuItem.Text = "打开";
			this.lIB库ToolStripMenuItem.Text = "LIB库";
			this.存档ToolStripMenuItem.Text = "存档";
			this.保存ToolStripMenuItem.Text = "保存";
			this.lIB库ToolStripMenuItem1.Text = "LIB库";
			this.存档ToolStripMenuItem1.Text = "存档";
			this.另存为ToolStripMenuItem.Text = "另存为";
			this.lIB库ToolStripMenuItem2.Text = "LIB库";
			this.存档ToolStripMenuItem2.Text = "存档";
			this.帮助ToolStripMenuItem.Text = "帮助";
			this.修改教程ToolStripMenuItem.Text = "修改教程";
			this.修改限制ToolStripMenuItem.Text = "修改限制";
			this.关于天际边三国霸业修改程序ToolStripMenuItem.Text = "关于";
			this.tbcMain.Location = new Point(0, 28);
			this.tbcMain.Size = new Size(620, 470);
			this.tabPage1.Text = "LIB";
			this.textBox1.Location = new Point(8, 8);
			this.textBox1.Size = new Size(420, 21);
			this.button5.Location = new Point(436, 7);
			this.button5.Text = "打开";
			this.button6.Location = new Point(516, 7);
			this.button6.Text = "保存";
			this.tabControl1.Enabled = false;
			this.tabControl1.Location = new Point(8, 38);
			this.tabControl1.Size = new Size(596, 398);
			this.tabPage3.Text = "武将";
			this.cbxHeroPeriod.Location = new Point(88, 12);
			this.cbxHeroPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxHeroPeriod.Items.AddRange(new object[] {"时期一", "时期二", "时期三", "时期四"});
			this.cbxHeroId.Location = new Point(370, 12);
			this.cbxHeroId.Maximum = new decimal(new int[] {199, 0, 0, 0});
			this.tbxHeroName.Location = new Point(88, 40);
			this.cbxHeroBelong.Location = new Point(370, 40);
			this.cbxHeroBelong.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tbxHeroDegree.Location = new Point(88, 68);
			this.tbxHeroForce.Location = new Point(370, 68);
			this.tbxHeroIQ.Location = new Point(88, 96);
			this.tbxHeroDevotion.Location = new Point(370, 96);
			this.cbxHeroCharacter.Location = new Point(88, 124);
			this.cbxHeroCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxHeroCharacter.Items.AddRange(new object[] {"冷静", "刚直", "仁义", "奸诈", "莽撞"});
			this.cbxHeroArmsType.Location = new Point(370, 124);
			this.cbxHeroArmsType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxHeroArmsType.Items.AddRange(new object[] {"骑兵", "步兵", "弓兵", "水军", "极兵", "玄兵"});
			this.tbxHeroAge.Location = new Point(88, 152);
			this.button1.Location = new Point(88, 184);
			this.button1.Text = "保存";
			this.tabPage4.Text = "城池";
			this.cbxCityPeriod.Location = new Point(88, 12);
			this.cbxCityPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxCityPeriod.Items.AddRange(new object[] {"时期一", "时期二", "时期三", "时期四"});
			this.cbxCityId.Location = new Point(370, 12);
			this.cbxCityId.Maximum = new decimal(new int[] {37, 0, 0, 0});
			this.tbxCityName.Location = new Point(88, 40);
			this.cbxCityBelong.Location = new Point(370, 40);
			this.cbxCityBelong.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tbxCityPeopleDevotion.Location = new Point(88, 68);
			this.tbxCityAvoidCalamity.Location = new Point(370, 68);
			this.tbxCityFarmingLimit.Location = new Point(88, 96);
			this.tbxCityFarming.Location = new Point(370, 96);
			this.tbxCityCommerceLimit.Location = new Point(88, 124);
			this.tbxCityCommerce.Location = new Point(370, 124);
			this.tbxCityPopulationLimit.Location = new Point(88, 152);
			this.tbxCityPopulation.Location = new Point(370, 152);
			this.tbxCityMoney.Location = new Point(88, 180);
			this.tbxCityFood.Location = new Point(370, 180);
			this.tbxCityMothballArms.Location = new Point(88, 208);
			this.button3.Location = new Point(88, 240);
			this.button3.Text = "保存";
			this.tabPage5.Text = "道具";
			this.cbxGoodPeriod.Location = new Point(88, 12);
			this.cbxGoodPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxGoodPeriod.Items.AddRange(new object[] {"时期一", "时期二", "时期三", "时期四"});
			this.cbxGoodId.Location = new Point(370, 12);
			this.cbxGoodId.Maximum = new decimal(new int[] {32, 0, 0, 0});
			this.tbxGoodName.Location = new Point(88, 40);
			this.cbxGoodUseFlag.Location = new Point(370, 40);
			this.cbxGoodUseFlag.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxGoodUseFlag.Items.AddRange(new object[] {"装备", "使用"});
			this.tbxGoodAt.Location = new Point(88, 68);
			this.tbxGoodIQ.Location = new Point(370, 68);
			this.tbxGoodMove.Location = new Point(88, 96);
			this.cbxGoodArm.Location = new Point(370, 96);
			this.cbxGoodArm.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxGoodArm.Items.AddRange(new object[] {"无", "骑兵", "步兵", "弓兵", "水军", "极兵", "玄兵"});
			this.tbxGoodAppearYear.Location = new Point(88, 124);
			this.cbxGoodSearchId.Location = new Point(370, 124);
			this.cbxGoodSearchId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxGoodAppearCityId.Location = new Point(88, 152);
			this.cbxGoodAppearCityId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.button4.Location = new Point(88, 184);
			this.button4.Text = "保存";
			this.tabPage6.Text = "头像";
			this.cbxHeadPeriod.Location = new Point(88, 12);
			this.cbxHeadPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxHeadPeriod.Items.AddRange(new object[] {"时期一", "时期二", "时期三", "时期四"});
			this.cbxHeadId.Location = new Point(370, 12);
			this.cbxHeadId.Maximum = new decimal(new int[] {199, 0, 0, 0});
			this.pbxHead.BorderStyle = BorderStyle.FixedSingle;
			this.pbxHead.Location = new Point(88, 42);
			this.pbxHead.Size = new Size(96, 96);
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new Point(370, 42);
			this.radioButton1.Text = "BMP";
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new Point(370, 66);
			this.radioButton2.Text = "JPG";
			this.textBox2.Location = new Point(88, 150);
			this.textBox2.Size = new Size(360, 21);
			this.button10.Location = new Point(456, 149);
			this.button10.Text = "选择图片";
			this.button11.Location = new Point(88, 180);
			this.button11.Text = "导出";
			this.button12.Location = new Point(168, 180);
			this.button12.Text = "替换";
			this.button13.Location = new Point(248, 180);
			this.button13.Text = "全部导出";
			this.tabPage2.Text = "存档";
			this.tbxSavPos.Location = new Point(88, 8);
			this.tbxSavPos.Size = new Size(340, 21);
			this.button7.Location = new Point(436, 7);
			this.button7.Text = "打开";
			this.cbxSaveId.Location = new Point(88, 40);
			this.cbxSaveId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxSaveId.Items.AddRange(new object[] {"存档一", "存档二", "存档三"});
			this.cbxSaveId.Enabled = false;
			this.button2.Location = new Point(270, 39);
			this.button2.Text = "保存";
			this.tbcSav.Enabled = false;
			this.tbcSav.Location = new Point(8, 72);
			this.tbcSav.Size = new Size(596, 364);
			this.tabPage7.Text = "武将";
			this.cbxSaveHeroId.Location = new Point(88, 12);
			this.cbxSaveHeroId.Maximum = new decimal(new int[] {199, 0, 0, 0});
			this.tbxSaveHeroName.Location = new Point(88, 40);
			this.cbxSaveHeroBelong.Location = new Point(370, 40);
			this.cbxSaveHeroBelong.DropDownStyle = ComboBoxStyle.DropDownList;
			this.tbxSaveHeroDegree.Location = new Point(88, 68);
			this.tbxSaveHeroForce.Location = new Point(370, 68);
			this.tbxSaveHeroIQ.Location = new Point(88, 96);
			this.tbxSaveHeroDevotion.Location = new Point(370, 96);
			this.cbxSaveHeroCharacter.Location = new Point(88, 124);
			this.cbxSaveHeroCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxSaveHeroCharacter.Items.AddRange(new object[] {"冷静", "刚直", "仁义", "奸诈", "莽撞"});
			this.cbxSaveHeroArmsType.Location = new Point(370, 124);
			this.cbxSaveHeroArmsType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxSaveHeroArmsType.Items.AddRange(new object[] {"骑兵", "步兵", "弓兵", "水军", "极兵", "玄兵"});
			this.tbxSaveHeroAge.Location = new Point(88, 152);
			this.button8.Location = new Point(88, 184);
			this.button8.Text = "保存";
			this.tabPage8.Text = "城池";
			this.cbxSaveCityId.Location = new Point(88, 12);
			this.cbxSaveCityId.Maximum = new decimal(new int[] {37, 0, 0, 0});
			this.tbxSaveCityName.Location = new Point(88, 40);
			this.cbxSaveCityBelong.Location = new Point(370, 40);
			this.cbxSaveCityBelong.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxSaveCityPeopleDevotion.Location = new Point(88, 68);
			this.tbxSaveCityAvoidCalamity.Location = new Point(370, 68);
			this.tbxSaveCityFarmingLimit.Location = new Point(88, 96);
			this.tbxSaveCityFarming.Location = new Point(370, 96);
			this.tbxSaveCityCommerceLimit.Location = new Point(88, 124);
			this.tbxSaveCityCommerce.Location = new Point(370, 124);
			this.tbxSaveCityPopulationLimit.Location = new Point(88, 152);
			this.tbxSaveCityPopulation.Location = new Point(370, 152);
			this.tbxSaveCityMoney.Location = new Point(88, 180);
			this.tbxSaveCityFood.Location = new Point(370, 180);
			this.tbxSaveCityMothballArms.Location = new Point(88, 208);
			this.button9.Location = new Point(88, 240);
			this.button9.Text = "保存";
			this.openFileDialog2.Filter = "LIB库|*.lib|所有文件|*.*";
			this.saveFileDialog1.Filter = "LIB库|*.lib|所有文件|*.*";
			this.openFileDialog4.Filter = "BMP图片|*.bmp";
			this.saveFileDialog2.DefaultExt = "bmp";
			this.saveFileDialog2.Filter = "BMP图片|*.bmp";
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {this.打开ToolStripMenuItem, this.保存ToolStripMenuItem, this.另存为ToolStripMenuItem, this.帮助ToolStripMenuItem});
			this.打开ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {this.lIB库ToolStripMenuItem, this.存档ToolStripMenuItem});
			this.保存ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {this.lIB库ToolStripMenuItem1, this.存档ToolStripMenuItem1});
			this.另存为ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {this.lIB库ToolStripMenuItem2, this.存档ToolStripMenuItem2});
			this.帮助ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {this.修改教程ToolStripMenuItem, this.修改限制ToolStripMenuItem, this.关于天际边三国霸业修改程序ToolStripMenuItem});
			this.Controls.AddRange(new Control[] {this.tbcMain, this.menuStrip1});
			this.tbcMain.Controls.AddRange(new Control[] {this.tabPage1, this.tabPage2});
			this.tabPage1.Controls.AddRange(new Control[] {this.textBox1, this.button5, this.button6, this.tabControl1});
			this.tabControl1.Controls.AddRange(new Control[] {this.tabPage3, this.tabPage4, this.tabPage5, this.tabPage6});
			this.tabPage3.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "时期"), this.cbxHeroPeriod, NewLabel(290, 15, "编号"), this.cbxHeroId,
				NewLabel(8, 43, "姓名"), this.tbxHeroName, NewLabel(290, 43, "势力"), this.cbxHeroBelong,
				NewLabel(8, 71, "等级"), this.tbxHeroDegree, NewLabel(290, 71, "武力"), this.tbxHeroForce,
				NewLabel(8, 99, "智力"), this.tbxHeroIQ, NewLabel(290, 99, "忠诚"), this.tbxHeroDevotion,
				NewLabel(8, 127, "性格"), this.cbxHeroCharacter, NewLabel(290, 127, "兵种"), this.cbxHeroArmsType,
				NewLabel(8, 155, "年龄"), this.tbxHeroAge, this.button1});
			this.tabPage4.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "时期"), this.cbxCityPeriod, NewLabel(290, 15, "编号"), this.cbxCityId,
				NewLabel(8, 43, "名称"), this.tbxCityName, NewLabel(290, 43, "势力"), this.cbxCityBelong,
				NewLabel(8, 71, "民忠"), this.tbxCityPeopleDevotion, NewLabel(290, 71, "防灾"), this.tbxCityAvoidCalamity,
				NewLabel(8, 99, "农业上限"), this.tbxCityFarmingLimit, NewLabel(290, 99, "农业"), this.tbxCityFarming,
				NewLabel(8, 127, "商业上限"), this.tbxCityCommerceLimit, NewLabel(290, 127, "商业"), this.tbxCityCommerce,
				NewLabel(8, 155, "人口上限"), this.tbxCityPopulationLimit, NewLabel(290, 155, "人口"), this.tbxCityPopulation,
				NewLabel(8, 183, "金钱"), this.tbxCityMoney, NewLabel(290, 183, "粮食"), this.tbxCityFood,
				NewLabel(8, 211, "后备兵"), this.tbxCityMothballArms, this.button3});
			this.tabPage5.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "时期"), this.cbxGoodPeriod, NewLabel(290, 15, "编号"), this.cbxGoodId,
				NewLabel(8, 43, "名称"), this.tbxGoodName, NewLabel(290, 43, "类型"), this.cbxGoodUseFlag,
				NewLabel(8, 71, "攻击"), this.tbxGoodAt, NewLabel(290, 71, "智力"), this.tbxGoodIQ,
				NewLabel(8, 99, "移动"), this.tbxGoodMove, NewLabel(290, 99, "兵种"), this.cbxGoodArm,
				NewLabel(8, 127, "出现年份"), this.tbxGoodAppearYear, NewLabel(290, 127, "搜索武将"), this.cbxGoodSearchId,
				NewLabel(8, 155, "出现城池"), this.cbxGoodAppearCityId, this.button4});
			this.tabPage6.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "时期"), this.cbxHeadPeriod, NewLabel(290, 15, "编号"), this.cbxHeadId,
				this.pbxHead, this.radioButton1, this.radioButton2, NewLabel(8, 153, "图片"),
				this.textBox2, this.button10, this.button11, this.button12,
				this.button13});
			this.tabPage2.Controls.AddRange(new Control[] {
				NewLabel(8, 11, "存档位置"), this.tbxSavPos, this.button7, NewLabel(8, 43, "存档"),
				this.cbxSaveId, this.button2, this.tbcSav});
			this.tbcSav.Controls.AddRange(new Control[] {this.tabPage7, this.tabPage8});
			this.tabPage7.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "编号"), this.cbxSaveHeroId, NewLabel(8, 43, "姓名"), this.tbxSaveHeroName,
				NewLabel(290, 43, "势力"), this.cbxSaveHeroBelong, NewLabel(8, 71, "等级"), this.tbxSaveHeroDegree,
				NewLabel(290, 71, "武力"), this.tbxSaveHeroForce, NewLabel(8, 99, "智力"), this.tbxSaveHeroIQ,
				NewLabel(290, 99, "忠诚"), this.tbxSaveHeroDevotion, NewLabel(8, 127, "性格"), this.cbxSaveHeroCharacter,
				NewLabel(290, 127, "兵种"), this.cbxSaveHeroArmsType, NewLabel(8, 155, "年龄"), this.tbxSaveHeroAge,
				this.button8});
			this.tabPage8.Controls.AddRange(new Control[] {
				NewLabel(8, 15, "编号"), this.cbxSaveCityId, NewLabel(8, 43, "名称"), this.tbxSaveCityName,
				NewLabel(290, 43, "势力"), this.cbxSaveCityBelong, NewLabel(8, 71, "民忠"), this.cbxSaveCityPeopleDevotion,
				NewLabel(290, 71, "防灾"), this.tbxSaveCityAvoidCalamity, NewLabel(8, 99, "农业上限"), this.tbxSaveCityFarmingLimit,
				NewLabel(290, 99, "农业"), this.tbxSaveCityFarming, NewLabel(8, 127, "商业上限"), this.tbxSaveCityCommerceLimit,
				NewLabel(290, 127, "商业"), this.tbxSaveCityCommerce, NewLabel(8, 155, "人口上限"), this.tbxSaveCityPopulationLimit,
				NewLabel(290, 155, "人口"), this.tbxSaveCityPopulation, NewLabel(8, 183, "金钱"), this.tbxSaveCityMoney,
				NewLabel(290, 183, "粮食"), this.tbxSaveCityFood, NewLabel(8, 211, "后备兵"), this.tbxSaveCityMothballArms,
				this.button9});
			this.lIB库ToolStripMenuItem.Click += this.lIB库ToolStripMenuItem_Click;
			this.存档ToolStripMenuItem.Click += this.存档ToolStripMenuItem_Click;
			this.lIB库ToolStripMenuItem1.Click += this.lIB库ToolStripMenuItem1_Click;
			this.存档ToolStripMenuItem1.Click += this.存档ToolStripMenuItem1_Click;
			this.lIB库ToolStripMenuItem2.Click += this.lIB库ToolStripMenuItem2_Click;
			this.存档ToolStripMenuItem2.Click += this.存档ToolStripMenuItem2_Click;
			this.修改教程ToolStripMenuItem.Click += this.修改教程ToolStripMenuItem_Click;
			this.修改限制ToolStripMenuItem.Click += this.修改限制ToolStripMenuItem_Click;
			this.关于天际边三国霸业修改程序ToolStripMenuItem.Click += this.关于天际边三国霸业修改程序ToolStripMenuItem_Click;
			this.button5.Click += this.button5_Click_1;
			this.button6.Click += this.button6_Click;
			this.tabControl1.SelectedIndexChanged += this.tabControl1_SelectedIndexChanged;
			this.cbxHeroPeriod.SelectedIndexChanged += this.cbxHeroPeriod_SelectedIndexChanged;
			this.cbxHeroId.ValueChanged += this.cbxHeroId_ValueChanged;
			this.button1.Click += this.button1_Click;
			this.cbxCityPeriod.SelectedIndexChanged += this.cbxCityPeriod_SelectedIndexChanged;
			this.cbxCityId.ValueChanged += this.cbxCityId_ValueChanged;
			this.button3.Click += this.button3_Click;
			this.cbxGoodPeriod.SelectedIndexChanged += this.cbxGoodPeriod_SelectedIndexChanged;
			this.cbxGoodId.ValueChanged += this.cbxGoodId_ValueChanged;
			this.button4.Click += this.button4_Click_1;
			this.cbxHeadPeriod.SelectedIndexChanged += this.cbxHeadPeriod_SelectedIndexChanged;
			this.cbxHeadId.ValueChanged += this.cbxHeadId_ValueChanged;
			this.radioButton2.CheckedChanged += this.radioButton2_CheckedChanged;
			this.button10.Click += this.button10_Click;
			this.button11.Click += this.button11_Click;
			this.button12.Click += this.button12_Click;
			this.button13.Click += this.button13_Click;
			this.button7.Click += this.button7_Click_1;
			this.cbxSaveId.SelectedIndexChanged += this.cbxSaveId_SelectedIndexChanged;
			this.button2.Click += this.button2_Click;
			this.cbxSaveHeroId.ValueChanged += this.cbxSaveHeroId_ValueChanged;
			this.button8.Click += this.button8_Click;
			this.cbxSaveCityId.ValueChanged += this.cbxSaveCityId_ValueChanged;
			this.button9.Click += this.button9_Click;
			this.ClientSize = new Size(620, 500);
			this.MainMenuStrip = this.menuStrip1;
			this.Text = "BelvoNor";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private MenuStrip menuStrip1;
		private ToolStripMenuItem 打开ToolStripMenuItem;
		private ToolStripMenuItem lIB库ToolStripMenuItem;
		private ToolStripMenuItem 存档ToolStripMenuItem;
		private ToolStripMenuItem 保存ToolStripMenuItem;
		private ToolStripMenuItem lIB库ToolStripMenuItem1;
		private ToolStripMenuItem 存档ToolStripMenuItem1;
		private ToolStripMenuItem 另存为ToolStripMenuItem;
		private ToolStripMenuItem lIB库ToolStripMenuItem2;
		private ToolStripMenuItem 存档ToolStripMenuItem2;
		private ToolStripMenuItem 帮助ToolStripMenuItem;
		private ToolStripMenuItem 修改教程ToolStripMenuItem;
		private ToolStripMenuItem 修改限制ToolStripMenuItem;
		private ToolStripMenuItem 关于天际边三国霸业修改程序ToolStripMenuItem;
		private TabControl tbcMain;
		private TabPage tabPage1;
		private TextBox textBox1;
		private Button button5;
		private Button button6;
		private TabControl tabControl1;
		private TabPage tabPage3;
		private ComboBox cbxHeroPeriod;
		private NumericUpDown cbxHeroId;
		private TextBox tbxHeroName;
		private ComboBox cbxHeroBelong;
		private TextBox tbxHeroDegree;
		private TextBox tbxHeroForce;
		private TextBox tbxHeroIQ;
		private TextBox tbxHeroDevotion;
		private ComboBox cbxHeroCharacter;
		private ComboBox cbxHeroArmsType;
		private TextBox tbxHeroAge;
		private Button button1;
		private TabPage tabPage4;
		private ComboBox cbxCityPeriod;
		private NumericUpDown cbxCityId;
		private TextBox tbxCityName;
		private ComboBox cbxCityBelong;
		private TextBox tbxCityPeopleDevotion;
		private TextBox tbxCityAvoidCalamity;
		private TextBox tbxCityFarmingLimit;
		private TextBox tbxCityFarming;
		private TextBox tbxCityCommerceLimit;
		private TextBox tbxCityCommerce;
		private TextBox tbxCityPopulationLimit;
		private TextBox tbxCityPopulation;
		private TextBox tbxCityMoney;
		private TextBox tbxCityFood;
		private TextBox tbxCityMothballArms;
		private Button button3;
		private TabPage tabPage5;
		private ComboBox cbxGoodPeriod;
		private NumericUpDown cbxGoodId;
		private TextBox tbxGoodName;
		private ComboBox cbxGoodUseFlag;
		private TextBox tbxGoodAt;
		private TextBox tbxGoodIQ;
		private TextBox tbxGoodMove;
		private ComboBox cbxGoodArm;
		private TextBox tbxGoodAppearYear;
		private ComboBox cbxGoodSearchId;
		private ComboBox cbxGoodAppearCityId;
		private Button button4;
		private TabPage tabPage6;
		private ComboBox cbxHeadPeriod;
		private NumericUpDown cbxHeadId;
		private PictureBox pbxHead;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private TextBox textBox2;
		private Button button10;
		private Button button11;
		private Button button12;
		private Button button13;
		private TabPage tabPage2;
		private TextBox tbxSavPos;
		private Button button7;
		private ComboBox cbxSaveId;
		private Button button2;
		private TabControl tbcSav;
		private TabPage tabPage7;
		private NumericUpDown cbxSaveHeroId;
		private TextBox tbxSaveHeroName;
		private ComboBox cbxSaveHeroBelong;
		private TextBox tbxSaveHeroDegree;
		private TextBox tbxSaveHeroForce;
		private TextBox tbxSaveHeroIQ;
		private TextBox tbxSaveHeroDevotion;
		private ComboBox cbxSaveHeroCharacter;
		private ComboBox cbxSaveHeroArmsType;
		private TextBox tbxSaveHeroAge;
		private Button button8;
		private TabPage tabPage8;
		private NumericUpDown cbxSaveCityId;
		private TextBox tbxSaveCityName;
		private ComboBox cbxSaveCityBelong;
		private ComboBox cbxSaveCityPeopleDevotion;
		private TextBox tbxSaveCityAvoidCalamity;
		private TextBox tbxSaveCityFarmingLimit;
		private TextBox tbxSaveCityFarming;
		private TextBox tbxSaveCityCommerceLimit;
		private TextBox tbxSaveCityCommerce;
		private TextBox tbxSaveCityPopulationLimit;
		private TextBox tbxSaveCityPopulation;
		private TextBox tbxSaveCityMoney;
		private TextBox tbxSaveCityFood;
		private TextBox tbxSaveCityMothballArms;
		private Button button9;
		private OpenFileDialog openFileDialog2;
		private SaveFileDialog saveFileDialog1;
		private OpenFileDialog openFileDialog4;
		private SaveFileDialog saveFileDialog2;
		private FolderBrowserDialog folderBrowserDialog1;
		private FolderBrowserDialog folderBrowserDialog2;

		private Label NewLabel(int x, int y, string text)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(x, y);
			label.Text = text;
			return label;
		}
	}
}
