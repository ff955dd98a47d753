/*
 * Builds whole BMP files in memory from the header byte arrays and the raw pixel bytes in biImage,
 * then decodes them with System.Drawing. Callers fill biWidth, biHeight, bfSize, biSizeImage and
 * biImage first, and the converters write constants for every other header value. BytesToImage
 * yields 1-bit monochrome with the rows flipped, and BytesToImageColor yields 24-bit with the row
 * order kept.
 */
using System;

namespace BelvoNor
{
	public class MyBitMap
	{
		// 位图文件头
		public byte[] bfType = {0x42, 0x4D};
		public byte[] bfSize = new byte[4];
		public byte[] bfReserved1 = new byte[2];
		public byte[] bfReserved2 = new byte[2];
		public byte[] bfOffBits = {0x3E, 0x00, 0x00, 0x00};

		// 位图信息头
		public byte[] biSize = {0x28, 0x00, 0x00, 0x00};
		public byte[] biWidth = new byte[4];
		public byte[] biHeight = new byte[4];
		public byte[] biPlanes = {0x01, 0x00};
		public byte[] biBitCount = {0x01, 0x00};
		public byte[] biCompression = new byte[4];
		public byte[] biSizeImage = new byte[4];
		public byte[] biXPelsPerMeter = {0xC4, 0x0E, 0x00, 0x00};
		public byte[] biYPelsPerMeter = {0xC4, 0x0E, 0x00, 0x00};
		public byte[] biClrUsed = new byte[4];
		public byte[] biClrImportant = new byte[4];
		public byte[] bmiColors = {0x00, 0x00, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0x00};
		// 图像数据

		public byte[] biImage = new byte[1024*1024*10];



		// 实现位图数据流和图片文件的转换
		public System.Drawing.Image BytesToImage() { return BytesToImage(0); }
		/// <summary>
		/// The header plus height times the padded row length must fit in the fixed 16 KB buffer,
		/// otherwise the copy loop throws IndexOutOfRangeException.
		/// </summary>
		public System.Drawing.Image BytesToImage(int no) {

			Int32 w = BitConverter.ToInt32(biWidth, 0);
			Int32 h = BitConverter.ToInt32(biHeight, 0);


			byte[] buf = new byte[1024 * 16];

			// 构造图像头 一个字节分成8格，宽度若不是8的倍数，有填补位
			buf[0] = 0x42;
			buf[1] = 0x4D;
			buf[2] = bfSize[0];
			buf[3] = bfSize[1];
			buf[4] = bfSize[2];
			buf[5] = bfSize[3];
			buf[6] = 0;
			buf[7] = 0;
			buf[8] = 0;
			buf[9] = 0;
			// 62 = a 14-byte file header + a 40-byte info header + two 4-byte palette entries.
			buf[10] = 0x3E;
			buf[11] = 0;
			buf[12] = 0;
			buf[13] = 0;
			buf[14] = 40;
			buf[15] = 0;
			buf[16] = 0;
			buf[17] = 0;
			buf[18] = biWidth[0];
			buf[19] = biWidth[1];
			buf[20] = biWidth[2];
			buf[21] = biWidth[3];
			buf[22] = biHeight[0];
			buf[23] = biHeight[1];
			buf[24] = biHeight[2];
			buf[25] = biHeight[3];
			buf[26] = 1;
			buf[27] = 0;
			buf[28] = 1;
			buf[29] = 0;
			buf[30] = 0;
			buf[31] = 0;
			buf[32] = 0;
			buf[33] = 0;
			buf[34] = biSizeImage[0];
			buf[35] = biSizeImage[1];
			buf[36] = biSizeImage[2];
			buf[37] = biSizeImage[3];
			buf[38] = 196;
			buf[39] = 14;
			buf[40] = 0;
			buf[41] = 0;
			buf[42] = 196;
			buf[43] = 14;
			buf[44] = 0;
			buf[45] = 0;
			buf[46] = 0;
			buf[47] = 0;
			buf[48] = 0;
			buf[49] = 0;
			buf[50] = 0;
			buf[51] = 0;
			buf[52] = 0;
			buf[53] = 0;

			// 调色板
			buf[54] = 0;
			buf[55] = 0;
			buf[56] = 0;
			buf[57] = 0;
			buf[58] = 255;
			buf[59] = 255;
			buf[60] = 255;
			buf[61] = 0;

			byte[] bf = new byte[1024*16];


			// b overshoots by a whole byte when the width is already a multiple of 8 (16 gives
			// 24); mod marks that case so that w - mod below is the row's byte count: width 10
			// gives 2, and width 16 gives 3 - 1 = 2.
			int b = w + 8 - w % 8;	// 补齐到8的倍数
			int mod = 0; //判断是否要移除末尾位
			if ((b - w) % 8 == 0) {
				mod = 1;
			}
			w = (w + 8 - w % 8) / 8;
			int line = 0;
            // Pads each row to a multiple of 4 bytes, as BMP requires: 2 bytes become 4, and 5
            // become 8.
            if ((w - mod) % 4!=0) {
			     line = w - mod + 4 - (w - mod) % 4;
            }
            else
            {
                line = w - mod;
            }
			// 转换一位格式像素
            for(int j=0;j<h;j++) {
                for(int k=0;k<(w - mod);k++) {
					bf[(h-j-1) * line + k] = biImage[j * (w - mod) + k];
                }
			}
			// 转换掉图像头之后的数据
            for (int i = 0x3E; i < (h - 1) * line + line + 0x3E;i++ ) {
				buf[i] = bf[i - 0x3E];
            }
			
			// 流不关闭：图像存活期间仍要读它
			System.IO.MemoryStream ms = new System.IO.MemoryStream(buf);
			System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			return img;
		}

		// ---------------------------------------------- 转换为24位色图像 ----------------------------------------------------
		public System.Drawing.Image BytesToImageColor(int no) {
			// 读入图像信息
			Int32 w = BitConverter.ToInt32(biWidth, 0);
			Int32 h = BitConverter.ToInt32(biHeight, 0);
			// Rounds 3 bytes per pixel up to a multiple of 4 bytes: width 5 needs 15 bytes, giving
			// 16.
			int line = (w * 24 + 31) / 32 * 4;		// 每行字节数需要是4的倍数
			// 构造数据
			int fSize = h * line;
			byte[] buf = new byte[fSize+54];
			buf[0] = 0x42;
			buf[1] = 0x4D;
			buf[2] = bfSize[0];
			buf[3] = bfSize[1];
			buf[4] = bfSize[2];
			buf[5] = bfSize[3];
			buf[6] = 0;
			buf[7] = 0;
			buf[8] = 0;
			buf[9] = 0;
			// There is no palette, so the pixel data starts right after the 54 header bytes.
			buf[10] = 0x36;
			buf[11] = 0;
			buf[12] = 0;
			buf[13] = 0;
			buf[14] = 40;
			buf[15] = 0;
			buf[16] = 0;
			buf[17] = 0;
			buf[18] = biWidth[0];
			buf[19] = biWidth[1];
			buf[20] = biWidth[2];
			buf[21] = biWidth[3];
			buf[22] = biHeight[0];
			buf[23] = biHeight[1];
			buf[24] = biHeight[2];
			buf[25] = biHeight[3];
			buf[26] = 1;
			buf[27] = 0;
			buf[28] = 24;
			buf[29] = 0;
			buf[30] = 0;
			buf[31] = 0;
			buf[32] = 0;
			buf[33] = 0;
			buf[34] = biSizeImage[0];
			buf[35] = biSizeImage[1];
			buf[36] = biSizeImage[2];
			buf[37] = biSizeImage[3];
			buf[38] = 196;
			buf[39] = 14;
			buf[40] = 0;
			buf[41] = 0;
			buf[42] = 196;
			buf[43] = 14;
			buf[44] = 0;
			buf[45] = 0;
			buf[46] = 0;
			buf[47] = 0;
			buf[48] = 0;
			buf[49] = 0;
			buf[50] = 0;
			buf[51] = 0;
			buf[52] = 0;
			buf[53] = 0;

			// 转换数据
			byte[] bf = new byte[fSize];

            w = w * 3;

            for(int j=0;j<h;j++) {
                for(int k=0;k<w;k++) {
					// Rows are copied in the same order, so biImage must already hold the bottom
					// row first, with blue, green, red bytes for each pixel.
					bf[j * line + k] = biImage[j * w + k];
                }
            }

            for (int i = 54; i < fSize + 54;i++ ) {
				buf[i] = bf[i - 54];
            }
			// Only the decoding is guarded: a failure returns null, while pixel data larger than
			// biImage still throws in the copy above.
			try {
				// 流不关闭：图像存活期间仍要读它
				System.IO.MemoryStream ms = new System.IO.MemoryStream(buf);
				System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
				return img;
			} catch {
				return null;
			}
		}
	}
}
