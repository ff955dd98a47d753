/*
 * Holds four int values, all zero by default, with no behavior.
 */
namespace BelvoNor
{
	// //位图信息结构体
	public class PictureHead
	{
		public int wid=0;
		public int hig=0;
		public int count=0;
		public int mask=0;
	}
}
