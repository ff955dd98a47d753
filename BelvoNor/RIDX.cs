/*
 * Pairs an offset with rlen as two ints, both starting at zero.
 */
namespace BelvoNor
{
	//// 资源索引项
	public class RIDX
	{
		public int offset=0;
		public int rlen=0;
	}
}
