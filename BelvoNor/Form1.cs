/*
 * Edits the game's data in a LIB resource library and in pairs of save files through a tabbed
 * form. MyOpen splits the library into resources held as rows of resByte, then decodes hero, city
 * and item records for four periods, plus their names, into arrays. The Set* methods copy the
 * selected record into the controls, and the Save* methods copy edits back into the record named
 * by the matching g_id* field. The Update* methods then re-encode the arrays into resByte rows,
 * and MySave writes the whole library. Save files go through savByte by way of MyOpenSav and
 * MySaveSav, while noRlb and cannotSave block handlers while the code itself is filling controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
namespace BelvoNor
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region  Data
		/// <summary>
		/// cannotSave is raised while handlers refill controls from code, so the save-on-change
		/// paths do not write a half-filled form into a record. isLib and isSsv record which kind
		/// of file was opened last.
		/// </summary>
		private bool cannotSave, isLib, isSsv, isRlb;
		//未载入任何文件
		private bool noRlb = true;
		/// <summary>
		/// g_idHero, g_idCity, g_idGood and their save-file pairs hold the index of the record now
		/// shown in the form, so the Save* methods can find it after the id spinner has already
		/// moved. savPeriod is the save file's first byte minus one and picks the row of heroname
		/// used for names. savByteLen is the combined length of the two save files.
		/// </summary>
		private int g_idHero, g_idCity, g_idGood, g_idSavHero, g_idSavCity, savPeriod, savByteLen;
		/// <summary>
		/// The pair of save files chosen by OpenSsv, which button2 writes back.
		/// </summary>
		private string g_filename, g_filename1;
		//LIB库数据，按时期存放
		private HERO[,] hero = new HERO[4, 200];
		/// <summary>
		/// City records for each of the four periods, 38 per period.
		/// </summary>
		private CITY[,] city = new CITY[4, 38];
		/// <summary>
		/// Item rows per period: only row 0 carries the stats (idx, useflag, at, iq, move, arm),
		/// while every row carries its own appearance year, searcher and city.
		/// </summary>
		private GOOD[,] good = new GOOD[4, 33];
		/// <summary>
		/// Hero names differ by period, but city and item names below are shared by all periods, so
		/// renaming one changes it everywhere.
		/// </summary>
		private string[,] heroname = new string[4, 200];
		private string[] cityname = new string[38];
		private string[] goodname = new string[33];
		//存档数据
		private HERO[] savhero = new HERO[200];
		private CITY[] savcity = new CITY[38];
		private string[] savheroname = new string[200];
		private string[] savcityname = new string[38];
		/// <summary>
		/// Holds the two save files end to end: 3245 bytes from the first and 2708 from the second,
		/// which is what MySaveSav writes back. The city block ends exactly at 4775 + 38 * 31 =
		/// 5953. Files whose combined length is larger do not fit in the array.
		/// </summary>
		private byte[] savByte = new byte[3245 + 2708];
		/// <summary>
		/// For each period, the item indices ordered by the city they appear in. UpdateGoodAtWhere
		/// rebuilds this list.
		/// </summary>
		private byte[,] g_GoodsQueue = new byte[4, 33];
		//资源数据，每个资源一行
		private byte[,] resByte;
		/// <summary>
		/// rchead holds each resource's 12-byte header, and ridx holds its file offset and full
		/// length (header included). An offset of zero marks an empty slot. Every resByte row is as
		/// wide as the largest body, so GetRes uses rlen - 12 to cut out a resource's real bytes.
		/// </summary>
		private RCHEAD[] rchead;
		private RIDX[] ridx;
		/// <summary>
		/// Holds up to 200 extracted pictures per resource, each at most 16 KB, indexed by picture
		/// number. Their used lengths are kept in resPicByteLen.
		/// </summary>
		private byte[,] resPicByte = new byte[200, 1024 * 16];
		private int[] resPicByteLen = new int[200];
		#endregion

		public Form1()
		{
			InitializeComponent();
			// Setting these indexes fires the period handlers, which return at once because noRlb
			// is still true before any file is loaded.
			cbxHeroPeriod.SelectedIndex = 0;
			cbxCityPeriod.SelectedIndex = 0;
			cbxGoodPeriod.SelectedIndex = 0;
		}

		#region  Function Set
		
		/// <summary>
		/// Writes the form into hero[period, g_idHero], not into the spinner's current value,
		/// because cbxHeroId_ValueChanged calls this after the spinner has already moved to the
		/// next hero. Convert.ToByte throws on text that is not a whole number from 0 to 255.
		/// </summary>
		private void SaveHeroData()
		{
			int index = cbxHeroPeriod.SelectedIndex;
			int i = g_idHero;
			heroname[index, i] = tbxHeroName.Text;
			hero[index, i].Belong = (byte)cbxHeroBelong.SelectedIndex;
			hero[index, i].Level = Convert.ToByte(tbxHeroDegree.Text);
			hero[index, i].Force = Convert.ToByte(tbxHeroForce.Text);
			hero[index, i].IQ = Convert.ToByte(tbxHeroIQ.Text);
			hero[index, i].Devotion = Convert.ToByte(tbxHeroDevotion.Text);
			hero[index, i].Character = (byte)cbxHeroCharacter.SelectedIndex;
			hero[index, i].ArmsType = (byte)cbxHeroArmsType.SelectedIndex;
			hero[index, i].Age = Convert.ToByte(tbxHeroAge.Text);
		}

		/// <summary>
		/// Reads the hero chosen by the spinner into the controls. It assumes the stored Belong,
		/// Character and ArmsType values are valid combo indexes, and an out-of-range SelectedIndex
		/// throws. Callers set the name box themselves.
		/// </summary>
		private void SetHeroData()
		{
			int index = cbxHeroPeriod.SelectedIndex;
			int i = Convert.ToInt32(cbxHeroId.Value);
			cbxHeroBelong.SelectedIndex = hero[index, i].Belong;
			tbxHeroDegree.Text = hero[index, i].Level.ToString();
			tbxHeroForce.Text = hero[index, i].Force.ToString();
			tbxHeroIQ.Text = hero[index, i].IQ.ToString();
			tbxHeroDevotion.Text = hero[index, i].Devotion.ToString();
			cbxHeroCharacter.SelectedIndex = hero[index, i].Character;
			cbxHeroArmsType.SelectedIndex = hero[index, i].ArmsType;
			tbxHeroAge.Text = hero[index, i].Age.ToString();
		}

		/// <summary>
		/// Entry 0 is "无" and entry n is heroname[period, n - 1], so a stored Belong value of 5
		/// shows the period's hero 4.
		/// </summary>
		private void SetHeroInfo()
		{
			cbxHeroBelong.Items.Clear();
			cbxHeroBelong.Items.Add("无");
			for (int i = 0; i < 200; i++)
			{
				cbxHeroBelong.Items.Add(heroname[cbxHeroPeriod.SelectedIndex, i]);
			}
		}

		/// <summary>
		/// Clears noRlb's gate only after a library is loaded. cannotSave keeps the ValueChanged
		/// event fired by resetting the spinner from saving the old form into the new period, so
		/// edits on the previous period that were not yet saved are dropped. SetHeroInfo clears the
		/// owner list, so it must run before SetHeroData selects an owner.
		/// </summary>
		private void cbxHeroPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (noRlb) return;
			cannotSave = true;
			cbxHeroId.Value = 0;
			SetHeroInfo();
			SetHeroData();
			tbxHeroName.Text = heroname[cbxHeroPeriod.SelectedIndex, Convert.ToInt32(cbxHeroId.Value)];
			g_idHero = 0;
			cannotSave = false;
		}

        /// <summary>
        /// The save-file version of SaveHeroData. It writes into savhero[g_idSavHero], with the
        /// same byte ranges and the same combo-index mapping.
        /// </summary>
        private void SaveSavHeroData()
		{
			int i = g_idSavHero;
			savheroname[i] = tbxSaveHeroName.Text;
			savhero[i].Belong = (byte)cbxSaveHeroBelong.SelectedIndex;
			savhero[i].Level = Convert.ToByte(tbxSaveHeroDegree.Text);
			savhero[i].Force = Convert.ToByte(tbxSaveHeroForce.Text);
			savhero[i].IQ = Convert.ToByte(tbxSaveHeroIQ.Text);
			savhero[i].Devotion = Convert.ToByte(tbxSaveHeroDevotion.Text);
			savhero[i].Character = (byte)cbxSaveHeroCharacter.SelectedIndex;
			savhero[i].ArmsType = (byte)cbxSaveHeroArmsType.SelectedIndex;
			savhero[i].Age = Convert.ToByte(tbxSaveHeroAge.Text);
		}

		/// <summary>
		/// Fills the save-file hero controls from savhero at the spinner value. The name box is set
		/// by the callers.
		/// </summary>
		private void SetSavHeroData()
		{
			int i = Convert.ToInt32(cbxSaveHeroId.Value);
			cbxSaveHeroBelong.SelectedIndex = savhero[i].Belong;
			tbxSaveHeroDegree.Text = savhero[i].Level.ToString();
			tbxSaveHeroForce.Text = savhero[i].Force.ToString();
			tbxSaveHeroIQ.Text = savhero[i].IQ.ToString();
			tbxSaveHeroDevotion.Text = savhero[i].Devotion.ToString();
			cbxSaveHeroCharacter.SelectedIndex = savhero[i].Character;
			cbxSaveHeroArmsType.SelectedIndex = savhero[i].ArmsType;
			tbxSaveHeroAge.Text = savhero[i].Age.ToString();
		}

		/// <summary>
		/// Extracts 1-bit-per-pixel picture number no from a resource. Width is the 16-bit
		/// little-endian value at bytes 0–1, height is at 2–3, and pictures of equal size follow
		/// one another from offset 6. Any type other than 0 leaves resPicByte unchanged.
		/// </summary>
		private void InitResPic(int resselected, int no, int type)
		{
			if (type == 0)//bmp
			{
				byte[] Width = new byte[4];
				Width[0] = resByte[resselected, 0];
				Width[1] = resByte[resselected, 1];
				Width[2] = 0x00;
				Width[3] = 0x00;
				int width = BitConverter.ToInt32(Width, 0);
				byte[] Height = new byte[4];
				Height[0] = resByte[resselected, 2];
				Height[1] = resByte[resselected, 3];
				Height[2] = 0x00;
				Height[3] = 0x00;
				int height = BitConverter.ToInt32(Height, 0);

				// This yields ceil(width / 8) bytes per row. Width 40: t = 48 and (48 - 40) % 8 ==
				// 0, so percase = 1 and the row is 5 bytes. Width 42: t = 48 and the difference is
				// 6, so percase = 0 and the row is 6 bytes.
				int t = width + 8 - width % 8;
				int percase = 0;
				if ((t - width) % 8 == 0)
				{
					percase = 1;
				}
				// With a 5-byte row and height 40, one picture takes 200 bytes, so picture 2
				// starts at 6 + 2 * 200 = 406.
				int length = ((t / 8) - percase) * height;
				for (int i = 0; i < length; i++)
				{
					resPicByte[no, i] = resByte[resselected, i + 6 + no * length];
				}
				resPicByteLen[no] = length;
			}
		}

		//将JPG图片数据存入Res数组
		private void InitResPicJPG(int resselected, int no, int type)
		{
			if (type == 0)//jpg
			{
				// JPG pictures are stored one after another from offset 6, each with a 4-byte
				// little-endian length prefix. The loop skips no entries by moving q past each
				// prefix plus its data.
				int length = 0;
				int q = 6;
				for (int p = 0; p < no; p++)
				{
					byte[] leng2 = new byte[4];
					leng2[0] = resByte[resselected, q];
					leng2[1] = resByte[resselected, q + 1];
					leng2[2] = resByte[resselected, q + 2];
					leng2[3] = resByte[resselected, q + 3];
					length = BitConverter.ToInt32(leng2, 0) + 4;
					// A length outside 0..2,000,000 counts as 0, so q stops advancing rather than
					// jumping past the resource.
					if (length > 2000000 || length < 0)
					{
						length = 0;
					}
					q = q + length;
				}
				byte[] leng = new byte[4];
				leng[0] = resByte[resselected, q];
				leng[1] = resByte[resselected, q + 1];
				leng[2] = resByte[resselected, q + 2];
				leng[3] = resByte[resselected, q + 3];
				length = BitConverter.ToInt32(leng, 0) + 4;
				if (length > 2000000 || length < 0)
				{
					length = 0;
				}

				// The copy keeps the 4-byte prefix, which SaveHeadJPG and ShowInBoxJPG read back
				// to find the data length.
				for (int i = 0; i < length; i++)
				{
					resPicByte[no, i] = resByte[resselected, i + q];
				}
				resPicByteLen[no] = length;
			}
		}

		private void SaveHead(int index, int picno)
		{
			// Every stored byte is inverted (255 - b) on its way into the image body, so a set bit
			// in the resource comes out as a cleared bit in the bitmap.
			MyBitMap savebmp = new MyBitMap();
			//给图片转码
			int len = resPicByteLen[picno] + 6;
			for (int i = 6; i < len; i++)
			{
				savebmp.biImage[i - 6] = (byte)(255 - resPicByte[picno, i - 6]);
			}
			//图片头文件的原理是直接粘贴在24位bmp头的上面
			//为了节省地址操作，直接重写了整个头文件
			//图片文件的大小 + 图片文件头文件大小（62）- 24 bmp头文件大小
			savebmp.bfSize = BitConverter.GetBytes(62 + len - 6);
			//图片文件的大小 - 24 bmp头大小
			savebmp.biSizeImage = BitConverter.GetBytes(len - 6);
			//图片高宽
			savebmp.biWidth = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 0]));
			// Only bytes 0 and 2 of the resource, the low bytes of width and height, go into the
			// header.
			savebmp.biHeight = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 2]));
			// The image is disposed whether or not the user confirms the dialog.
			Image img = savebmp.BytesToImage(picno);
			if (img != null)
			{
				if (saveFileDialog2.ShowDialog() == DialogResult.OK)
				{
					string path = saveFileDialog2.FileName;
					img.Save(path, ImageFormat.Bmp);
					MessageBox.Show("保存成功");

				}
				img.Dispose();
			}
		}

        /// <summary>
        /// Builds the same bitmap as SaveHead but writes it without a dialog into folder path,
        /// replacing any file with the same name.
        /// </summary>
        private void SaveHeadAuto(int index, int picno, string path)
        {
            MyBitMap savebmp = new MyBitMap();
            //给图片转码
            int len = resPicByteLen[picno] + 6;
            for (int i = 6; i < len; i++)
            {
                savebmp.biImage[i - 6] = (byte)(255 - resPicByte[picno, i - 6]);
            }
            //图片头文件的原理是直接粘贴在24位bmp头的上面
            //为了节省地址操作，直接重写了整个头文件
            //图片文件的大小 + 图片文件头文件大小（62）- 24 bmp头文件大小
            savebmp.bfSize = BitConverter.GetBytes(62 + len - 6);
            //图片文件的大小 - 24 bmp头大小
            savebmp.biSizeImage = BitConverter.GetBytes(len - 6);
            //图片高宽
            savebmp.biWidth = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 0]));
            savebmp.biHeight = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 2]));
            Image img = savebmp.BytesToImage(picno);
            if (img != null)
            {
                // The file name is the period (index - 47) and the picture number. Resource 48
                // with picture 3 gives "1_3.bmp".
                string p = System.IO.Path.Combine(path, (index - 47) + "_" + picno + ".bmp");
                img.Save(p, ImageFormat.Bmp);
                img.Dispose();
            }
        }

		/// <summary>
		/// Does not save anything: it decodes the stored JPG and draws it at its natural size at
		/// the top-left of pbxHead.
		/// </summary>
		private void SaveHeadJPG(int index, int picno)
		{
			byte[] leng = new byte[4];
            leng[0] = resPicByte[picno, 0];
            leng[1] = resPicByte[picno, 1];
            leng[2] = resPicByte[picno, 2];
            leng[3] = resPicByte[picno, 3];
			int length = BitConverter.ToInt32(leng, 0);
			// Lengths above the 10 MB buffer count as 0. The decode then gets an all-zero buffer,
			// and the catch below swallows the failure.
			if (length > 0x00A00000)
			{
				length = 0;
			}
			byte[] newheadByte = new byte[0x00A00000];

			int q = 0;
			// Skips the 4-byte prefix and copies only the image data into the front of the buffer.
			// The rest of the buffer stays zero.
			for (int i = 4; i < length + 4; i++)
			{
				newheadByte[q] = resPicByte[picno, i];
				q++;
			}
			try
			{
				System.IO.MemoryStream memt = new System.IO.MemoryStream(newheadByte);
				System.Drawing.Image image = System.Drawing.Image.FromStream(memt);
				memt.Close();
				// Drawing through CreateGraphics is not kept, so the next repaint of pbxHead
				// erases the picture.
				Graphics g = pbxHead.CreateGraphics();
				g.Clear(Color.White);
				g.DrawImage(image, 0, 0);
				g.Dispose();
				
			}
			catch
			{
			}
		}

		/// <summary>
		/// Builds the bitmap the same way as SaveHead and stretches it over the whole of pbxHead.
		/// Nothing is drawn when BytesToImage returns null.
		/// </summary>
		private void ShowInBox(int index, int picno)
		{
			MyBitMap savebmp = new MyBitMap();
			//给图片转码
			int len = resPicByteLen[picno] + 6;
			for (int i = 6; i < len; i++)
			{
				savebmp.biImage[i - 6] = (byte)(255 - resPicByte[picno, i - 6]);
			}
			//图片头文件的原理是直接粘贴在24位bmp头的上面
			//为了节省地址操作，直接重写了整个头文件
			//图片文件的大小 + 图片文件头文件大小（62）- 24 bmp头文件大小
			savebmp.bfSize = BitConverter.GetBytes(62 + len - 6);
			//图片文件的大小 - 24 bmp头大小
			savebmp.biSizeImage = BitConverter.GetBytes(len - 6);
			//图片高宽
			savebmp.biWidth = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 0]));
			savebmp.biHeight = BitConverter.GetBytes(Convert.ToInt32(resByte[index, 2]));
			Image img = savebmp.BytesToImage(picno);
			if (img != null)
			{
				Graphics g = pbxHead.CreateGraphics();
				g.Clear(Color.White);
				Rectangle r = new Rectangle(0, 0, pbxHead.Width, pbxHead.Height);
				g.DrawImage(img, r);
				g.Dispose();
				img.Dispose();
			}
		}

		//用选择的图片替换头像，尺寸须与原头像相同
		private void ChangePicByte(int index, int picno)
		{
			// Here width and height are read as full 16-bit little-endian values from bytes 0–3.
			int width = resByte[index, 0] + resByte[index, 1] * 256;
			int height = resByte[index, 2] + resByte[index, 3] * 256;
			// Loads the file named in textBox2. The Bitmap constructor throws if the path is
			// missing or the file is not an image.
			Bitmap bmp = new Bitmap(textBox2.Text);
			if (bmp.Width != width || bmp.Height != height)
			{
				bmp.Dispose();
				MessageBox.Show("图片尺寸应为" + width + "x" + height);
				return;
			}
			//每行 (width+7)/8 字节，高位在前，深色点为1
			int row = (width + 7) / 8;
			// Picture picno sits after picno earlier pictures of equal size. With width 40 (5-byte
			// rows) and height 40, picture 2 starts at 6 + 2 * 5 * 40 = 406.
			int start = 6 + picno * row * height;
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int k = start + y * row + x / 8;
					// Each byte is zeroed when its first pixel comes up, so bits from the old
					// picture do not survive the OR below.
					if (x % 8 == 0)
					{
						resByte[index, k] = 0;
					}
					// Pixels darker than half brightness set their bit, highest bit first. For x =
					// 10 that is byte 1 of the row with mask 0x80 >> 2 = 0x20.
					if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
					{
						resByte[index, k] |= (byte)(0x80 >> (x % 8));
					}
				}
			}
			bmp.Dispose();
			// Extracts the picture again so the preview matches. The change lives only in resByte
			// until the library is written with MySave.
			InitResPic(index, picno, 0);
			ShowInBox(index, picno);
		}

		//直接显示JPG图片
		private void ShowInBoxJPG(int index, int picno)
		{
			// Same decode as SaveHeadJPG, but the image is stretched to fill pbxHead and the
			// stream is closed after drawing.
			byte[] leng = new byte[4];
			leng[0] = resPicByte[picno, 0];
			leng[1] = resPicByte[picno, 1];
			leng[2] = resPicByte[picno, 2];
			leng[3] = resPicByte[picno, 3];
			int length = BitConverter.ToInt32(leng, 0);
			if (length > 0x00A00000)
			{
				length = 0;
			}
			byte[] newheadByte = new byte[0x00A00000];

			int q = 0;
			for (int i = 4; i < length + 4; i++)
			{
				newheadByte[q] = resPicByte[picno, i];
				q++;
			}

			try
			{
				System.IO.MemoryStream memt = new System.IO.MemoryStream(newheadByte);
				System.Drawing.Image image = System.Drawing.Image.FromStream(memt);
				Graphics g = pbxHead.CreateGraphics();
				g.Clear(Color.White);
				Rectangle r = new Rectangle(0, 0, pbxHead.Width, pbxHead.Height);
				g.DrawImage(image, r);
				g.Dispose();
				image.Dispose();
				memt.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Resets the city tab to record 0 for the newly chosen period. cannotSave keeps the
		/// resulting spinner change from saving the previous period's form into the new period.
		/// </summary>
		private void cbxCityPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (noRlb) return;
			//判断是不是由自动修改产生的改变
			cannotSave = true;
			cbxCityId.Value = 0;
			SetCityInfo();
			//如果在选择时期的时候产生改变，那么需要修改势力和地点
			//否则数据有误
			SetCityData();
			// City names are shared, so the name box does not depend on the period.
			tbxCityName.Text = cityname[Convert.ToInt32(cbxCityId.Value)];
			g_idCity = 0;
			cannotSave = false;
		}

		/// <summary>
		/// City owners use the same hero list as heroes: entry 0 is "无" and entry n is the period's
		/// hero n - 1.
		/// </summary>
		private void SetCityInfo()
		{
			cbxCityBelong.Items.Clear();
			cbxCityBelong.Items.Add("无");
			for (int i = 0; i < 200; i++)
			{
				cbxCityBelong.Items.Add(heroname[cbxCityPeriod.SelectedIndex, i]);
			}
		}

		/// <summary>
		/// Writes the form into city[period, g_idCity]. Farming, commerce, money, food and arms
		/// must fit 0..65535 and populations must fit UInt32, or the Convert call throws. The name
		/// goes into the shared cityname.
		/// </summary>
		private void SaveCityData()
		{
			int index = cbxCityPeriod.SelectedIndex;
			int no = g_idCity;
			cityname[no] = tbxCityName.Text;
			city[index, no].Belong = (byte)cbxCityBelong.SelectedIndex;
			city[index, no].PeopleDevotion = Convert.ToByte(tbxCityPeopleDevotion.Text);
			city[index, no].FarmingLimit = Convert.ToUInt16(tbxCityFarmingLimit.Text);
			city[index, no].Farming = Convert.ToUInt16(tbxCityFarming.Text);
			city[index, no].CommerceLimit = Convert.ToUInt16(tbxCityCommerceLimit.Text);
			city[index, no].Commerce = Convert.ToUInt16(tbxCityCommerce.Text);
			city[index, no].PopulationLimit = Convert.ToUInt32(tbxCityPopulationLimit.Text);
			city[index, no].Population = Convert.ToUInt32(tbxCityPopulation.Text);
			city[index, no].AvoidCalamity = Convert.ToByte(tbxCityAvoidCalamity.Text);
			city[index, no].Money = Convert.ToUInt16(tbxCityMoney.Text);
			city[index, no].Food = Convert.ToUInt16(tbxCityFood.Text);
			city[index, no].MothballArms = Convert.ToUInt16(tbxCityMothballArms.Text);
		}

		private void SetCityData()
		{
			int index = cbxCityPeriod.SelectedIndex;
			int no = Convert.ToInt32(cbxCityId.Value);
			cbxCityBelong.SelectedIndex = city[index, no].Belong;
			tbxCityPeopleDevotion.Text = city[index, no].PeopleDevotion.ToString();
			tbxCityFarmingLimit.Text = city[index, no].FarmingLimit.ToString();
			tbxCityFarming.Text = city[index, no].Farming.ToString();
			tbxCityCommerceLimit.Text = city[index, no].CommerceLimit.ToString();
			tbxCityCommerce.Text = city[index, no].Commerce.ToString();
			tbxCityPopulationLimit.Text = city[index, no].PopulationLimit.ToString();
			tbxCityPopulation.Text = city[index, no].Population.ToString();
			tbxCityAvoidCalamity.Text = city[index, no].AvoidCalamity.ToString();
			tbxCityMoney.Text = city[index, no].Money.ToString();
			tbxCityFood.Text = city[index, no].Food.ToString();
			tbxCityMothballArms.Text = city[index, no].MothballArms.ToString();
		}

		/// <summary>
		/// PeopleDevotion is read from a combo box's text here, while the library tab reads it from
		/// a text box.
		/// </summary>
		private void SaveSavCityData()
		{
			int i = g_idSavCity;
			savcityname[i] = tbxSaveCityName.Text;
			savcity[i].Belong = (byte)cbxSaveCityBelong.SelectedIndex;
			// The value must parse to 0..255.
			savcity[i].PeopleDevotion = Convert.ToByte(cbxSaveCityPeopleDevotion.Text);
			savcity[i].FarmingLimit = Convert.ToUInt16(tbxSaveCityFarmingLimit.Text);
			savcity[i].Farming = Convert.ToUInt16(tbxSaveCityFarming.Text);
			savcity[i].CommerceLimit = Convert.ToUInt16(tbxSaveCityCommerceLimit.Text);
			savcity[i].Commerce = Convert.ToUInt16(tbxSaveCityCommerce.Text);
			savcity[i].PopulationLimit = Convert.ToUInt32(tbxSaveCityPopulationLimit.Text);
			savcity[i].Population = Convert.ToUInt32(tbxSaveCityPopulation.Text);
			savcity[i].AvoidCalamity = Convert.ToByte(tbxSaveCityAvoidCalamity.Text);
			savcity[i].Money = Convert.ToUInt16(tbxSaveCityMoney.Text);
			savcity[i].Food = Convert.ToUInt16(tbxSaveCityFood.Text);
			savcity[i].MothballArms = Convert.ToUInt16(tbxSaveCityMothballArms.Text);
		}

		private void SetSavCityData()
		{
			int i = Convert.ToInt32(cbxSaveCityId.Value);
			cbxSaveCityBelong.SelectedIndex = savcity[i].Belong;
			cbxSaveCityPeopleDevotion.Text = savcity[i].PeopleDevotion.ToString();
			tbxSaveCityFarmingLimit.Text = savcity[i].FarmingLimit.ToString();
			tbxSaveCityFarming.Text = savcity[i].Farming.ToString();
			tbxSaveCityCommerceLimit.Text = savcity[i].CommerceLimit.ToString();
			tbxSaveCityCommerce.Text = savcity[i].Commerce.ToString();
			tbxSaveCityPopulationLimit.Text = savcity[i].PopulationLimit.ToString();
			tbxSaveCityPopulation.Text = savcity[i].Population.ToString();
			tbxSaveCityAvoidCalamity.Text = savcity[i].AvoidCalamity.ToString();
			tbxSaveCityMoney.Text = savcity[i].Money.ToString();
			tbxSaveCityFood.Text = savcity[i].Food.ToString();
			tbxSaveCityMothballArms.Text = savcity[i].MothballArms.ToString();
		}

		/// <summary>
		/// Resets the item tab to item 0 for the chosen period, with cannotSave raised for the same
		/// reason as the hero and city handlers.
		/// </summary>
		private void cbxGoodPeriod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (noRlb) return;
			cannotSave = true;
			cbxGoodId.Value = 0;
			SetGoodInfo();
			SetGoodData();
			tbxGoodName.Text = goodname[Convert.ToInt32(cbxGoodId.Value)];
			g_idGood = 0;
			cannotSave = false;
		}

		/// <summary>
		/// Entry 0 of the city list is "无" and entry k + 1 is city k, which matches the
		/// AppearCityId == k + 1 test in UpdateGoodAtWhere. The searcher list maps to the period's
		/// heroes in the same way as the owner lists.
		/// </summary>
		private void SetGoodInfo()
		{
			cbxGoodAppearCityId.Items.Clear();
			cbxGoodSearchId.Items.Clear();
			cbxGoodAppearCityId.Items.Add("无");
			for (int i = 0; i < 38; i++)
			{
				cbxGoodAppearCityId.Items.Add(cityname[i]);
			}
			cbxGoodSearchId.Items.Add("无");
			for (int i = 0; i < 200; i++)
			{
				cbxGoodSearchId.Items.Add(heroname[cbxGoodPeriod.SelectedIndex, i]);
			}
		}

		/// <summary>
		/// Stats go into row 0 whatever the period, because MyOpen and UpdateGood read and write
		/// stats only from row 0. Appearance fields go into the selected period's row.
		/// </summary>
		private void SaveGoodData()
		{
			int index = cbxGoodPeriod.SelectedIndex;
			int no = g_idGood;
			goodname[no] = tbxGoodName.Text;
			good[0, no].useflag = (byte)cbxGoodUseFlag.SelectedIndex;
			good[0, no].at = Convert.ToByte(tbxGoodAt.Text);
			good[0, no].iq = Convert.ToByte(tbxGoodIQ.Text);
			good[0, no].move = Convert.ToByte(tbxGoodMove.Text);
			good[0, no].arm = (byte)cbxGoodArm.SelectedIndex;
			good[index, no].AppearYear = Convert.ToByte(tbxGoodAppearYear.Text);
			good[index, no].SearchId = (byte)cbxGoodSearchId.SelectedIndex;
			good[index, no].AppearCityId = (byte)cbxGoodAppearCityId.SelectedIndex;
		}

		private void SetGoodData()
		{
			int index = cbxGoodPeriod.SelectedIndex;
			int no = Convert.ToInt32(cbxGoodId.Value);
			cbxGoodUseFlag.SelectedIndex = good[0, no].useflag;
			tbxGoodAt.Text = good[0, no].at.ToString();
			tbxGoodIQ.Text = good[0, no].iq.ToString();
			tbxGoodMove.Text = good[0, no].move.ToString();
			cbxGoodArm.SelectedIndex = good[0, no].arm;
			tbxGoodAppearYear.Text = good[index, no].AppearYear.ToString();
			cbxGoodSearchId.SelectedIndex = good[index, no].SearchId;
			cbxGoodAppearCityId.SelectedIndex = good[index, no].AppearCityId;
		}

		/// <summary>
		/// Saves the form's hero first, then writes all four periods' hero records into resource 60
		/// and the names of periods 0–3 into resources 61, 69, 70 and 71. The library file changes
		/// only when button6 runs MySave.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (tbxHeroName.Text != "" && cbxHeroBelong.SelectedIndex >= 0 && !cannotSave)
			{
				SaveHeroData();
			}
			UpdateHero(60);
			UpdateHeroName(61, 0);
			UpdateHeroName(69, 1);
			UpdateHeroName(70, 2);
			UpdateHeroName(71, 3);
			MessageBox.Show("保存成功");
		}

		/// <summary>
		/// Each hero takes 15 bytes, and period p's hero k sits at (p * 200 + k) * 15. For example,
		/// period 1 hero 5 sits at 205 * 15 = 3075. The resource must hold at least 4 * 200 * 15 =
		/// 12000 bytes.
		/// </summary>
		private void UpdateHero(int resselected)
		{
			byte[] d = GetRes(resselected);
			for (int i = 0; i < 4; i++)
			{
				for (int k = 0; k < 200; k++)
				{
					WriteHero(hero[i, k], d, (i * 200 + k) * 15);
				}
			}
			PutRes(resselected, d);
		}

		/// <summary>
		/// Each city takes 31 bytes at (p * 38 + k) * 31, so the four periods need 4712 bytes.
		/// </summary>
		private void UpdateCity(int resselected)
		{
			byte[] d = GetRes(resselected);
			for (int i = 0; i < 4; i++)
			{
				for (int k = 0; k < 38; k++)
				{
					WriteCity(city[i, k], d, (i * 38 + k) * 31);
				}
			}
			PutRes(resselected, d);
		}

		//各时期城池的道具起点和数量
		private void UpdateCityGoodInfo(int resselected)
		{
			// Writes only bytes 29 and 30 of each city record directly into resByte, leaving the
			// rest of the record as it was.
			for (int i = 0; i < 4; i++)
			{
				for (int k = 0; k < 38; k++)
				{
					resByte[resselected, (i * 38 + k) * 31 + 29] = city[i, k].ToolQueue;
					resByte[resselected, (i * 38 + k) * 31 + 30] = city[i, k].Tools;
				}
			}
		}

		private void UpdateGood(int resselected)
		{
			// Item stats use 6 bytes per item and one table for all periods.
			for (int i = 0; i < 33; i++)
			{
				resByte[resselected, i * 6] = good[0, i].idx;
				resByte[resselected, i * 6 + 1] = good[0, i].useflag;
				resByte[resselected, i * 6 + 2] = good[0, i].at;
				resByte[resselected, i * 6 + 3] = good[0, i].iq;
				resByte[resselected, i * 6 + 4] = good[0, i].move;
				resByte[resselected, i * 6 + 5] = good[0, i].arm;
			}
		}

		//道具出现条件，按时期存放
		private void UpdateGoodCon(int resselected)
		{
			// Period i's item k sits at (i * 33 + k) * 3.
			for (int i = 0; i < 4; i++)
			{
				for (int k = 0; k < 33; k++)
				{
					resByte[resselected, (i * 33 + k) * 3] = good[i, k].AppearYear;
					resByte[resselected, (i * 33 + k) * 3 + 1] = good[i, k].SearchId;
					resByte[resselected, (i * 33 + k) * 3 + 2] = good[i, k].AppearCityId;
				}
			}
		}

		//武将姓名，与城池名相同，每字节加192
		private void UpdateHeroName(int resselected, int period)
		{
			// Names are encoded in the system's default ANSI code page, cut to 10 bytes, and
			// padded with 0, and 192 is added to every byte with wraparound. Padding therefore
			// becomes 192, which ReadName decodes back to 0 as the end of the name. An example
			// byte 0x50 becomes 0x110, stored as 0x10.
			for (int i = 0; i < 200; i++)
			{
				byte[] t = System.Text.Encoding.Default.GetBytes(heroname[period, i]);
				for (int k = 0; k < 10; k++)
				{
					resByte[resselected, i * 10 + k] = (byte)((k < t.Length ? t[k] : 0) + 192);
				}
			}
		}

		/// <summary>
		/// Saves the form's city, then writes every period's cities to resource 56 and the shared
		/// names to resource 57.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			if (tbxCityName.Text != "" && cbxCityBelong.SelectedIndex >= 0 && !cannotSave)
			{
				SaveCityData();
			}
			UpdateCity(56);
			UpdateCityName(57);
			MessageBox.Show("保存成功");
		}

		/// <summary>
		/// Same 10-byte encoding as UpdateHeroName, with the 192 padding written first and then
		/// overwritten by the name's bytes.
		/// </summary>
		private void UpdateCityName(int resselected)
		{
			int index = 0;
			byte add = 192;

			for (int i = 0; i < 38; i++)
			{
				byte[] t = System.Text.Encoding.Default.GetBytes(cityname[i]);
				int len = t.Length > 10 ? 10 : t.Length;
				for (int k = 0; k < 10; k++)
				{
					resByte[resselected, index + k] = 192;
					if (k < len)
					{
						resByte[resselected, index + k] = (byte)(t[k] + add);
					}
				}
				index += 10;
			}
		}
		
		/// <summary>
		/// SaveGoodData must run before UpdateGoodAtWhere so that the per-city lists are built from
		/// the latest AppearCityId.
		/// </summary>
		private void button4_Click_1(object sender, System.EventArgs e)
		{

			if (tbxGoodName.Text != "" && cbxGoodAppearCityId.SelectedIndex >= 0 && !cannotSave)
			{
				SaveGoodData();
			}
			UpdateGood(65);
			UpdateGoodCon(66);
			UpdateGoodName(72);
			UpdateGoodAtWhere(67);
			MessageBox.Show("保存成功");

		}

		/// <summary>
		/// For each period, builds one list of item indices grouped by city. Each city's ToolQueue
		/// is the list position of its first item, and Tools is how many items it has. Example: if
		/// items 4 and 9 appear in city 0 and item 2 in city 1, the list is 4, 9, 2; city 0 gets
		/// (0, 2) and city 1 gets (2, 1). Items whose AppearCityId is 0 are left out.
		/// </summary>
		private void UpdateGoodAtWhere(int resselected)
		{
			int index = 0;
			for (int i = 0; i < 4; i++)
			{
				for (int k = 0; k < 33; k++)
				{
					g_GoodsQueue[i, k] = 0x00;
				}
			}
			for (int i = 0; i < 4; i++)
			{
				index = 0;
				for (int k = 0; k < 38; k++)
				{
					city[i, k].Tools = 0;
					city[i, k].ToolQueue = (byte)index;
					for (int j = 0; j < 33; j++)
					{
						if (good[i, j].AppearCityId == k + 1)
						{
							city[i, k].Tools++;
							g_GoodsQueue[i, index] = (byte)j;
							index++;
						}
					}
				}
			}
			// Stores the new ToolQueue and Tools bytes in the city resource. The in-memory city
			// records also keep them, so a later UpdateCity writes the same values.
			UpdateCityGoodInfo(56);
			for (int i = 0; i < 4; i++)
			{
				index = 0;
				for (; index < 33; index++)
				{
					// Each period's list takes 33 bytes at i * 33. Slots past the last listed item
					// stay 0 from the clearing above.
					resByte[resselected, i * 33 + index] = g_GoodsQueue[i, index];
				}
			}
		}

		private void UpdateGoodName(int resselected)
		{
			int index = 0;
			byte add = 195;

			for (int i = 0; i < 33; i++)
			{
				byte[] t = System.Text.Encoding.Default.GetBytes(goodname[i]);
				int len = t.Length > 10 ? 10 : t.Length;
				for (int k = 0; k < 10; k++)
				{
					resByte[resselected, index + k] = 195;
					if (k < len)
					{
						resByte[resselected, index + k] = (byte)(t[k] + add);
					}
				}
				index += 10;
			}
		}
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			InitPanel(tabControl1.SelectedIndex);
		}

		//切换页面时重建名称列表，重画头像
		private void InitPanel(int index)
		{
			if (noRlb) return;
			if (index == 0)
			{
				int belong = cbxHeroBelong.SelectedIndex;
				SetHeroInfo();
				cbxHeroBelong.SelectedIndex = belong;
			}
			else if (index == 1)
			{
				int belong = cbxCityBelong.SelectedIndex;
				SetCityInfo();
				cbxCityBelong.SelectedIndex = belong;
			}
			else if (index == 2)
			{
				int search = cbxGoodSearchId.SelectedIndex;
				int where = cbxGoodAppearCityId.SelectedIndex;
				SetGoodInfo();
				cbxGoodSearchId.SelectedIndex = search;
				cbxGoodAppearCityId.SelectedIndex = where;
			}
			else if (index == 3)
			{
				//先让新显示的页面画完，否则头像会被擦掉
				Application.DoEvents();
				// Pictures for period p come from resource 47 + p.
				ShowInBox(cbxHeadPeriod.SelectedIndex + 47, (int)cbxHeadId.Value);
			}
		}

		private void 关于天际边三国霸业修改程序ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About at = new About();
			at.ShowDialog();
		}

		/// <summary>
		/// After the library loads, resets the hero, city and item tabs to record 0 and then shows
		/// the head tab's first period. Cancelling the dialog leaves everything unchanged.
		/// cannotSave stays raised while the spinners are reset.
		/// </summary>
		private void button5_Click_1(object sender, System.EventArgs e)
		{
			if (openFileDialog2.ShowDialog() == DialogResult.OK)
			{
				OpenLib(sender, e);
			}
			else
			{
				return;
			}
			cannotSave = true;
			cbxHeroId.Value = 0;
			SetHeroInfo();
			SetHeroData();
			tbxHeroName.Text = heroname[cbxHeroPeriod.SelectedIndex, Convert.ToInt32(cbxHeroId.Value)];
			g_idHero = 0;
			cbxCityId.Value = 0;
			SetCityInfo();
			SetCityData();
			tbxCityName.Text = cityname[Convert.ToInt32(cbxCityId.Value)];
			g_idCity = 0;
			cbxGoodId.Value = 0;
			SetGoodInfo();
			SetGoodData();
			tbxGoodName.Text = goodname[Convert.ToInt32(cbxGoodId.Value)];
			g_idGood = 0;
			cannotSave = false;
			cbxHeadPeriod.SelectedIndex = 0;
			cbxHeadPeriod_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// Save slot idx is a pair of files: 0 → sango0/sango1, 1 → sango2/sango3, 2 →
		/// sango4/sango5. Only the first file is checked for existence.
		/// </summary>
		private void OpenSsv(int idx)
		{
			if (tbxSavPos.Text == "") return;
			isLib = false;
			isSsv = true;
			string filename, filename1;
			filename = tbxSavPos.Text;
			filename1 = tbxSavPos.Text;

			if (idx == 0)
			{
				filename += "\\sango0.sav";
				filename1 += "\\sango1.sav";
			}
			else if (idx == 1)
			{
				filename += "\\sango2.sav";
				filename1 += "\\sango3.sav";
			}
			else if (idx == 2)
			{
				filename += "\\sango4.sav";
				filename1 += "\\sango5.sav";
			}
			if (!System.IO.File.Exists(filename))
			{
				MessageBox.Show("存档位置错误");
				return;
			}
			g_filename = filename;
			g_filename1 = filename1;

			MyOpenSav(filename, filename1);
			isRlb = false;
			noRlb = false;
		}

		/// <summary>
		/// Reads the two files end to end into savByte. OpenOrCreate creates a missing second file
		/// as empty, in which case savByte holds only the first. Heroes are then decoded as 15-byte
		/// records from offset 12 and cities as 31-byte records from offset 4775, using the same
		/// layout as ReadHero and ReadCity.
		/// </summary>
		private void MyOpenSav(string filename, string filename1)
		{
			System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
			System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
			for (int i = 0; i < fs.Length; i++)
			{
				savByte[i] = br.ReadByte();
			}
			savByteLen = (int)fs.Length;
			br.Close();
			fs.Close();

			System.IO.FileStream fs1 = new System.IO.FileStream(filename1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
			System.IO.BinaryReader br1 = new System.IO.BinaryReader(fs1);
			for (int i = savByteLen; i < savByteLen + fs1.Length; i++)
			{
				savByte[i] = br1.ReadByte();
			}
			savByteLen += (int)fs1.Length;
			br1.Close();
			fs1.Close();

			// A first byte of 1 selects period 0 of the library's hero names.
			savPeriod = savByte[0] - 1;
			int k = 12;
			byte[] temp = new byte[2];
			for (int i = 0; i < 200; i++)
			{
				savhero[i] = new HERO();
				savhero[i].Id = savByte[k];
				savhero[i].Belong = savByte[k + 1];
				savhero[i].Level = savByte[k + 2];
				savhero[i].Force = savByte[k + 3];
				savhero[i].IQ = savByte[k + 4];
				savhero[i].Devotion = savByte[k + 5];
				savhero[i].Character = savByte[k + 6];
				savhero[i].Experience = savByte[k + 7];
				savhero[i].Thew = savByte[k + 8];
				savhero[i].ArmsType = savByte[k + 9];
				temp[0] = savByte[k + 10];
				temp[1] = savByte[k + 11];
				savhero[i].Arms = BitConverter.ToUInt16(temp, 0);
				savhero[i].Equip[0] = savByte[k + 12];
				savhero[i].Equip[1] = savByte[k + 13];
				savhero[i].Age = savByte[k + 14];
				k += 15;
			}
			k = 4775;
			byte[] temp1 = new byte[2];
			byte[] temp2 = new byte[4];
			for (int i = 0; i < 38; i++)
			{
				savcity[i] = new CITY();
				savcity[i].Id = savByte[k];
				savcity[i].Belong = savByte[k + 1];
				savcity[i].SatrapId = savByte[k + 2];

				temp1[0] = savByte[k + 3];
				temp1[1] = savByte[k + 4];
				savcity[i].FarmingLimit = BitConverter.ToUInt16(temp1, 0);
				temp1[0] = savByte[k + 5];
				temp1[1] = savByte[k + 6];
				savcity[i].Farming = BitConverter.ToUInt16(temp1, 0);

				temp1[0] = savByte[k + 7];
				temp1[1] = savByte[k + 8];
				savcity[i].CommerceLimit = BitConverter.ToUInt16(temp1, 0);
				temp1[0] = savByte[k + 9];
				temp1[1] = savByte[k + 10];
				savcity[i].Commerce = BitConverter.ToUInt16(temp1, 0);



				savcity[i].PeopleDevotion = savByte[k + 11];
				savcity[i].AvoidCalamity = savByte[k + 12];

				temp2[0] = savByte[k + 13];
				temp2[1] = savByte[k + 14];
				temp2[2] = savByte[k + 15];
				temp2[3] = savByte[k + 16];
				savcity[i].PopulationLimit = BitConverter.ToUInt32(temp2, 0);
				temp2[0] = savByte[k + 17];
				temp2[1] = savByte[k + 18];
				temp2[2] = savByte[k + 19];
				temp2[3] = savByte[k + 20];
				savcity[i].Population = BitConverter.ToUInt32(temp2, 0);

				temp1[0] = savByte[k + 21];
				temp1[1] = savByte[k + 22];
				savcity[i].Money = BitConverter.ToUInt16(temp1, 0);
				temp1[0] = savByte[k + 23];
				temp1[1] = savByte[k + 24];
				savcity[i].Food = BitConverter.ToUInt16(temp1, 0);
				temp1[0] = savByte[k + 25];
				temp1[1] = savByte[k + 26];
				savcity[i].MothballArms = BitConverter.ToUInt16(temp1, 0);

				savcity[i].PersonQueue = savByte[k + 27];
				savcity[i].Persons = savByte[k + 28];
				savcity[i].ToolQueue = savByte[k + 29];
				savcity[i].Tools = savByte[k + 30];
				k += 31;
			}
		}

		/// <summary>
		/// Reads the whole library into memory. It starts with a table of 4-byte resource offsets,
		/// each resource being a 12-byte header followed by its body.
		/// </summary>
		private void MyOpen(string filename)
		{
			byte[] b = System.IO.File.ReadAllBytes(filename);
			//索引表在最低的资源偏移处结束
			int lowest = b.Length;
			for (int i = 0; i * 4 < lowest; i++)
			{
				int off = BitConverter.ToInt32(b, i * 4);
				if (off > 0 && off < lowest)
				{
					lowest = off;
				}
			}
			int n = lowest / 4;
			rchead = new RCHEAD[n];
			ridx = new RIDX[n];
			int max = 0;
			for (int r = 0; r < n; r++)
			{
				rchead[r] = new RCHEAD();
				ridx[r] = new RIDX();
				int off = BitConverter.ToInt32(b, r * 4);
				// Slots with offset 0 stay empty, with rlen 0.
				if (off == 0) continue;
				ridx[r].offset = off;
				rchead[r].ResLen = BitConverter.ToInt32(b, off);
				rchead[r].ResId = BitConverter.ToUInt16(b, off + 4);
				rchead[r].ItmCnt = BitConverter.ToUInt16(b, off + 6);
				rchead[r].ItmLen = BitConverter.ToUInt16(b, off + 8);
				rchead[r].ResKey = b[off + 10];
				rchead[r].Reserved = b[off + 11];
				ridx[r].rlen = rchead[r].ResLen;
				// ResLen includes the 12-byte header, so the body is ResLen - 12 bytes.
				max = Math.Max(max, rchead[r].ResLen - 12);
			}
			resByte = new byte[n, max];
			for (int r = 0; r < n; r++)
			{
				for (int i = 0; i < ridx[r].rlen - 12; i++)
				{
					resByte[r, i] = b[ridx[r].offset + 12 + i];
				}
			}

			// Resource 60 holds the hero records, 56 the cities, 66 the per-period item
			// conditions, and 65 the item stats. Names come from 61, 69, 70 and 71 for heroes by
			// period, 57 for cities and 72 for items, with 195 added to item names instead of 192.
			byte[] d = GetRes(60);
			byte[] c = GetRes(56);
			byte[] g = GetRes(66);
			int[] heroRes = { 61, 69, 70, 71 };
			for (int p = 0; p < 4; p++)
			{
				for (int i = 0; i < 200; i++)
				{
					hero[p, i] = ReadHero(d, (p * 200 + i) * 15);
					heroname[p, i] = ReadName(heroRes[p], i, 192);
				}
				for (int i = 0; i < 38; i++)
				{
					city[p, i] = ReadCity(c, (p * 38 + i) * 31);
				}
				for (int i = 0; i < 33; i++)
				{
					good[p, i] = new GOOD();
					good[p, i].AppearYear = g[(p * 33 + i) * 3];
					good[p, i].SearchId = g[(p * 33 + i) * 3 + 1];
					good[p, i].AppearCityId = g[(p * 33 + i) * 3 + 2];
				}
			}
			for (int i = 0; i < 38; i++)
			{
				cityname[i] = ReadName(57, i, 192);
			}
			for (int i = 0; i < 33; i++)
			{
				goodname[i] = ReadName(72, i, 195);
				good[0, i].idx = resByte[65, i * 6];
				good[0, i].useflag = resByte[65, i * 6 + 1];
				good[0, i].at = resByte[65, i * 6 + 2];
				good[0, i].iq = resByte[65, i * 6 + 3];
				good[0, i].move = resByte[65, i * 6 + 4];
				good[0, i].arm = resByte[65, i * 6 + 5];
			}
		}

		//写回LIB库：索引表、各资源头和数据
		private void MySave(string filename)
		{
			// FileMode.Create empties any existing file. Each resource is written back at its
			// original offset with its original header, so a body must keep the length it was
			// loaded with.
			System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
			for (int r = 0; r < ridx.Length; r++)
			{
				bw.Write(ridx[r].offset);
			}
			for (int r = 0; r < ridx.Length; r++)
			{
				// Empty slots are skipped. For them GetRes would try to allocate a negative-length
				// array.
				if (ridx[r].offset == 0) continue;
				bw.Seek(ridx[r].offset, System.IO.SeekOrigin.Begin);
				bw.Write(rchead[r].ResLen);
				bw.Write((UInt16)rchead[r].ResId);
				bw.Write((UInt16)rchead[r].ItmCnt);
				bw.Write((UInt16)rchead[r].ItmLen);
				bw.Write((byte)rchead[r].ResKey);
				bw.Write((byte)rchead[r].Reserved);
				bw.Write(GetRes(r));
			}
			bw.Close();
			fs.Close();
		}

		//取出一个资源的数据
		private byte[] GetRes(int r)
		{
			// Returns a copy of the first rlen - 12 bytes of row r. The row's zero padding up to
			// the widest resource is left out.
			byte[] d = new byte[ridx[r].rlen - 12];
			for (int i = 0; i < d.Length; i++)
			{
				d[i] = resByte[r, i];
			}
			return d;
		}

		/// <summary>
		/// Copies d over the front of row r. d must be no wider than the row.
		/// </summary>
		private void PutRes(int r, byte[] d)
		{
			for (int i = 0; i < d.Length; i++)
			{
				resByte[r, i] = d[i];
			}
		}

		//姓名每个10字节，减去add后以0结束
		private string ReadName(int r, int no, byte add)
		{
			// Subtracts add from each byte and stops at the first byte equal to add (decoded 0) or
			// after 10 bytes. A slot of ten 192 bytes with add 192 therefore reads as an empty
			// name.
			byte[] t = new byte[10];
			int len = 0;
			while (len < 10 && (byte)(resByte[r, no * 10 + len] - add) != 0)
			{
				t[len] = (byte)(resByte[r, no * 10 + len] - add);
				len++;
			}
			return System.Text.Encoding.Default.GetString(t, 0, len);
		}

		//武将记录15字节，城池记录31字节，LIB库与存档相同
		private HERO ReadHero(byte[] b, int k)
		{
			// Layout: Id, Belong, Level, Force, IQ, Devotion, Character, Experience, Thew,
			// ArmsType, a UInt16 Arms at 10, two equipment bytes at 12–13, and Age at 14.
			// BitConverter uses the machine's byte order, which is little-endian on x86 and x64.
			HERO h = new HERO();
			h.Id = b[k];
			h.Belong = b[k + 1];
			h.Level = b[k + 2];
			h.Force = b[k + 3];
			h.IQ = b[k + 4];
			h.Devotion = b[k + 5];
			h.Character = b[k + 6];
			h.Experience = b[k + 7];
			h.Thew = b[k + 8];
			h.ArmsType = b[k + 9];
			h.Arms = BitConverter.ToUInt16(b, k + 10);
			h.Equip[0] = b[k + 12];
			h.Equip[1] = b[k + 13];
			h.Age = b[k + 14];
			return h;
		}

		/// <summary>
		/// Exact inverse of ReadHero over the same 15 bytes, so a read–write round trip leaves
		/// fields the form never edits unchanged.
		/// </summary>
		private void WriteHero(HERO h, byte[] b, int k)
		{
			b[k] = h.Id;
			b[k + 1] = h.Belong;
			b[k + 2] = h.Level;
			b[k + 3] = h.Force;
			b[k + 4] = h.IQ;
			b[k + 5] = h.Devotion;
			b[k + 6] = h.Character;
			b[k + 7] = h.Experience;
			b[k + 8] = h.Thew;
			b[k + 9] = h.ArmsType;
			BitConverter.GetBytes(h.Arms).CopyTo(b, k + 10);
			b[k + 12] = (byte)h.Equip[0];
			b[k + 13] = (byte)h.Equip[1];
			b[k + 14] = h.Age;
		}

		/// <summary>
		/// Layout: Id, Belong, SatrapId, four UInt16 values (farming limit, farming, commerce
		/// limit, commerce) at 3–10, then devotion and calamity bytes. Two UInt32 populations
		/// follow at 13 and 17, then UInt16 money, food and arms at 21–26, and four queue and count
		/// bytes at 27–30.
		/// </summary>
		private CITY ReadCity(byte[] b, int k)
		{
			CITY c = new CITY();
			c.Id = b[k];
			c.Belong = b[k + 1];
			c.SatrapId = b[k + 2];
			c.FarmingLimit = BitConverter.ToUInt16(b, k + 3);
			c.Farming = BitConverter.ToUInt16(b, k + 5);
			c.CommerceLimit = BitConverter.ToUInt16(b, k + 7);
			c.Commerce = BitConverter.ToUInt16(b, k + 9);
			c.PeopleDevotion = b[k + 11];
			c.AvoidCalamity = b[k + 12];
			c.PopulationLimit = BitConverter.ToUInt32(b, k + 13);
			c.Population = BitConverter.ToUInt32(b, k + 17);
			c.Money = BitConverter.ToUInt16(b, k + 21);
			c.Food = BitConverter.ToUInt16(b, k + 23);
			c.MothballArms = BitConverter.ToUInt16(b, k + 25);
			c.PersonQueue = b[k + 27];
			c.Persons = b[k + 28];
			c.ToolQueue = b[k + 29];
			c.Tools = b[k + 30];
			return c;
		}

		/// <summary>
		/// Exact inverse of ReadCity over the 31 bytes.
		/// </summary>
		private void WriteCity(CITY c, byte[] b, int k)
		{
			b[k] = c.Id;
			b[k + 1] = c.Belong;
			b[k + 2] = c.SatrapId;
			BitConverter.GetBytes(c.FarmingLimit).CopyTo(b, k + 3);
			BitConverter.GetBytes(c.Farming).CopyTo(b, k + 5);
			BitConverter.GetBytes(c.CommerceLimit).CopyTo(b, k + 7);
			BitConverter.GetBytes(c.Commerce).CopyTo(b, k + 9);
			b[k + 11] = c.PeopleDevotion;
			b[k + 12] = c.AvoidCalamity;
			BitConverter.GetBytes(c.PopulationLimit).CopyTo(b, k + 13);
			BitConverter.GetBytes(c.Population).CopyTo(b, k + 17);
			BitConverter.GetBytes(c.Money).CopyTo(b, k + 21);
			BitConverter.GetBytes(c.Food).CopyTo(b, k + 23);
			BitConverter.GetBytes(c.MothballArms).CopyTo(b, k + 25);
			b[k + 27] = c.PersonQueue;
			b[k + 28] = c.Persons;
			b[k + 29] = c.ToolQueue;
			b[k + 30] = c.Tools;
		}

		/// <summary>
		/// Loads the file chosen in openFileDialog2, then opens the gate flags and refreshes the
		/// hero tab for the current period.
		/// </summary>
		private void OpenLib(object sender,System.EventArgs e)
		{
			isLib = true;
			isSsv = false;
			string filename = openFileDialog2.FileName;
			MyOpen(filename);
            isRlb = false;
            noRlb = false;
			textBox1.Text = filename;

			tabControl1.Enabled = true;
			cbxHeroPeriod_SelectedIndexChanged(sender, e);
		}
		
		/// <summary>
		/// Only data already pushed into resByte by each tab's save button reaches the file, which
		/// is what the confirmation asks about.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("请确认已经保存了各时期的数据", "提示", MessageBoxButtons.OKCancel);
			if (dr == DialogResult.OK)
			{
				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string filename = saveFileDialog1.FileName;
                    MySave(filename);
					MessageBox.Show("保存成功");

				}
			}
		}
		
		private void button7_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A library must be loaded first because the save tabs show the library's names. The
		/// folder is accepted when any of sango0, sango2 or sango4 exists.
		/// </summary>
		private void button7_Click_1(object sender, System.EventArgs e)
		{
			if (textBox1.Text == "")
			{
				MessageBox.Show("请先载入LIB文件用于读取姓名等信息", "提示");
				return;
			}
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				if ((textBox1.Text != "" && System.IO.File.Exists(folderBrowserDialog1.SelectedPath + "\\sango0.sav")) || System.IO.File.Exists(folderBrowserDialog1.SelectedPath + "\\sango2.sav") || System.IO.File.Exists(folderBrowserDialog1.SelectedPath + "\\sango4.sav"))
				{
					string path = folderBrowserDialog1.SelectedPath;
					tbxSavPos.Text = path;
					cbxSaveId.Enabled = true;
					tbcSav.Enabled = true;
					// 打开第一个存在的存档
					int idx = System.IO.File.Exists(path + "\\sango0.sav") ? 0 : System.IO.File.Exists(path + "\\sango2.sav") ? 1 : 2;
					// Changing the selected index also fires cbxSaveId_SelectedIndexChanged, which
					// opens the slot and fills the save tabs' owner lists.
					cbxSaveId.SelectedIndex = idx;
					OpenSsv(idx);
					cbxSaveHeroId.Value = 0;
					SetHeroInfo();
					SetSavHeroData();
					// Hero names come from the library's list for the period stored in the save.
					tbxSaveHeroName.Text = heroname[savPeriod, Convert.ToInt32(cbxSaveHeroId.Value)];
					g_idSavHero = 0;
					cbxSaveCityId.Value = 0;
					SetCityInfo();
					SetSavCityData();
					tbxSaveCityName.Text = cityname[Convert.ToInt32(cbxSaveCityId.Value)];
					g_idSavCity = 0;
				}
				else if (textBox1.Text == "")
				{
					MessageBox.Show("请先载入LIB库");
				}
				else
				{
					MessageBox.Show("存档位置错误");
				}
			}
		}

		/// <summary>
		/// Writes savByte as it stands to the files opened last. Edits held in savhero and savcity
		/// reach savByte only through UpdateHeroSav and UpdateCitySav.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			MySaveSav(g_filename, g_filename1);
			MessageBox.Show("保存成功");
		}

		/// <summary>
		/// Always writes exactly 3245 and 2708 bytes. OpenOrCreate does not shorten a file, so any
		/// bytes beyond those counts in an existing file stay in place.
		/// </summary>
		private void MySaveSav(string FileName, string FileName1)
		{
			int k = 0;
			System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
			for (int i = 0; i < 3245; i++)
			{
				bw.Write(savByte[i]);
			}
			bw.Close();
			fs.Close();

			k = 3245;
			System.IO.FileStream fs1 = new System.IO.FileStream(FileName1, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
			System.IO.BinaryWriter bw1 = new System.IO.BinaryWriter(fs1);
			for (int i = k; i < k + 2708; i++)
			{
				bw1.Write(savByte[i]);
			}
			bw1.Close();
			fs1.Close();
		}

		//存档的武将从12开始，城池从4775开始
		private void UpdateHeroSav()
		{
			// Hero i goes at 12 + i * 15, so the last hero ends at 12 + 200 * 15 = 3012, inside
			// the first file's 3245 bytes.
			for (int i = 0; i < 200; i++)
			{
				WriteHero(savhero[i], savByte, 12 + i * 15);
			}
		}

		private void UpdateCitySav()
		{
			for (int i = 0; i < 38; i++)
			{
				// City i goes at 4775 + i * 31, which falls in the second file's part of savByte
				// (from 3245 on).
				WriteCity(savcity[i], savByte, 4775 + i * 31);
			}
		}

		/*for Save*/

		private void cbxSaveId_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reopens the chosen slot and rebuilds both owner lists from that save's period, with
			// entry 0 as "无". cannotSave is raised while both spinners are reset so the forced
			// refresh saves nothing.
			OpenSsv(cbxSaveId.SelectedIndex);
			cbxSaveHeroBelong.Items.Clear();
			cbxSaveCityBelong.Items.Clear();
			cbxSaveHeroBelong.Items.Add("无");
			cbxSaveCityBelong.Items.Add("无");
			for (int i = 0; i < 200; i++)
			{
				cbxSaveHeroBelong.Items.Add(heroname[savPeriod, i]);
				cbxSaveCityBelong.Items.Add(heroname[savPeriod, i]);
			}
			cannotSave = true;
			cbxSaveHeroId.Value = 0;
			cbxSaveCityId.Value = 0;
			cbxSaveHeroId_ValueChanged(sender, e);
			cbxSaveCityId_ValueChanged(sender, e);
			cannotSave = false;
		}

		/// <summary>
		/// Saves the form into the previous hero first, because g_idHero still names it, then loads
		/// the new one and only then updates g_idHero. The save is skipped while cannotSave is
		/// raised, when the name is empty, or when no owner is selected.
		/// </summary>
		private void cbxHeroId_ValueChanged(object sender, System.EventArgs e)
		{
			if (tbxHeroName.Text != "" && cbxHeroBelong.SelectedIndex >= 0 && !cannotSave)
			{
				SaveHeroData();
			}
			tbxHeroName.Text = heroname[cbxHeroPeriod.SelectedIndex, Convert.ToInt32(cbxHeroId.Value)];
			SetHeroData();
			g_idHero = Convert.ToInt32(cbxHeroId.Value);

		}

		#endregion
	}
}
