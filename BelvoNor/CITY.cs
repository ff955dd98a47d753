using System;

namespace BelvoNor
{
	// 城市信息
	public class CITY
	{
		/// <summary>
		/// Population fields are UInt32, while money, food and the development fields are UInt16, so
		/// those fields cannot go above 65535.
		/// </summary>
		public Byte Id = 0;
		public Byte Belong = 0;
		public Byte SatrapId = 0;
		public UInt16 FarmingLimit = 0;
		public UInt16 Farming = 0;
		public UInt16 CommerceLimit = 0;
		public UInt16 Commerce = 0;
		public Byte PeopleDevotion = 0;
		public Byte AvoidCalamity = 0;
		public UInt32 PopulationLimit = 0;
		public UInt32 Population = 0;
		public UInt16 Money = 0;
		public UInt16 Food = 0;
		public UInt16 MothballArms = 0;
		public Byte PersonQueue = 0;
		public Byte Persons = 0;
		public Byte ToolQueue = 0;
		public Byte Tools = 0;
		public string name=null;
	}
}
