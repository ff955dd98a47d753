/*
 * Plain data record: byte-sized stats, a 16-bit Arms value and a two-element Int16 Equip array
 * created per instance.
 */
using System;

namespace BelvoNor
{
	// 武将信息
	public class HERO
	{
		public Byte Id=0;
		public Byte Belong=0;
		public Byte Level=0;
		public Byte Force=0;
		public Byte IQ=0;
		public Byte Devotion=0;
		public Byte Character=0;
		public Byte Experience=0;
		public Byte Thew=0;
		public Byte ArmsType=0;
		public UInt16 Arms=0;
		public Int16[] Equip=new Int16[2];
		public Byte Age=0;
		public string name=null;
	}
}
