/*
 * Six int fields, each zero by default; the class has no methods.
 */
namespace BelvoNor
{
	// 资源文件头
	public class RCHEAD
	{
		public int ResLen=0;
		public int ResId=0;
		public int ItmCnt=0;
		public int ItmLen=0;
		public int ResKey=0;
		public int Reserved=0;
	}
}
