/*
 * Carries one roam parameter change, tagged by _ParamType.
 */
namespace DorraRo
{
	/// <summary>
	/// 漫游参数项 Over the Air Config OTAP Message
	/// </summary>
	public class RoamParamPayLoad : otapListPayLoad
	{
		public string _pRoamListAlias;
		public _select _enumReturnToSelectedChannel;
		public _select _enumFollowMasterSiteConfig;
		public byte _ucRSSIThreashold;
		public byte _ucRSSIOffset;
		public ushort _usIntervalTimes;
		/// <summary>
		/// The nested enum has no 0 member, so a new instance holds 0, which matches no named type.
		/// </summary>
		public EnumParamType _ParamType;

		public enum EnumParamType
		{
			RoamIntervalTime = 6,
			RoamRSSIOffset = 5,
			RoamThreashold = 4,
			RoamSiteConfig = 3,
			RoamChannel = 2,
			RoamAlias = 1
		}
	}
}
