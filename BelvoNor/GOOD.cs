/*
 * Plain data record of nine byte fields and a name, defaulting to zero and null.
 */
namespace BelvoNor
{
	// 引进人才库
	public class GOOD
	{
		public byte idx=0;
		public byte useflag=0;
		public byte at=0;
		public byte iq=0;
		public byte move=0;
		public byte arm=0;
		public byte AppearYear=0;
		public byte SearchId=0;
		public byte AppearCityId=0;
		public string name=null;
	}
}
