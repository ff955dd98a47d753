using System;

namespace BelvoNor
{
	// 城市信息
	public class CITY
	{
		/// <summary>
		/// Population fields are Int32, while money, food and the development fields are Int16, so
		/// those fields cannot go above 32767.
		/// </summary>
		public Byte Id = 0;
		public Byte Belong = 0;
		public Byte SatrapId = 0;
		public Int16 FarmingLimit = 0;
		public Int16 Farming = 0;
		public Int16 CommerceLimit = 0;
		public Int16 Commerce = 0;
		public Byte PeopleDevotion = 0;
		public Byte AvoidCalamity = 0;
		public Int32 PopulationLimit = 0;
		public Int32 Population = 0;
		public Int16 Money = 0;
		public Int16 Food = 0;
		public Int16 MothballArms = 0;
		public Byte PersonQueue = 0;
		public Byte Persons = 0;
		public Byte ToolQueue = 0;
		public Byte Tools = 0;
		public string name=null;
	}
}
