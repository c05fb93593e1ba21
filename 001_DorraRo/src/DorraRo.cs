namespace DorraRo
{
	public enum _QryResult{
		SUCCEED,FAIL,
	}
	//GPS上报类型
	public enum _GPSReportType{
		GPSReportType_None,
		GPSReportType_Normal,
		GPSReportType_Quick_GPS,
	}
	//话务应答类型
	public enum _TXAdmin{
		TXAdmin_Admit,
		TXAdmin_Channel_Idel,
		TXAdmin_Color_Idel,
	}
	//话务请求类型的值字典
	public enum _callType{
		CallType_PRIVITE_CALL,
		CallType_GROUP_CALL,
		CallType_ALL_CALL,
		/// <summary>
		/// Values between the listed ones have no member, so any cast from raw data can produce an
		/// unnamed value. The XPT variants sit 16 above their plain forms: 16, 17, 18 and 23 pair
		/// with 0, 1, 2 and 7.
		/// </summary>
		CallType_CALL_TIP = 7,
		CallType_XPT_PRIVITE_CALL = 16,
		CallType_XPT_GROUP_CALL,
		CallType_XPT_ALL_CALL,
		CallType_XPT_CALL_TIP = 23,
		CallType_XPT_EMG_GRPUP = 33,
	}
	//应用层话务接入应答类型
	public enum _callTXAdmin{
		CallTXAdmin_Admit,
		CallTXAdmin_Follow,
		CallTXAdmin_Propity_Interypt,
		CallTXAdmin_Color_Idel,
	}
	//紧急台模式
	public enum _emergencyMode{
		EmergencyMode_Emg_Alarm,
		EmergencyMode_Alarm_Call,
		EmergencyMode_Emg_Call,
	}
	//紧急台类型
	public enum _emergencyType{
		EmergencyType_Empty,
		EmergencyType_Only_Ring,
		EmergencyType_Natural,
		EmergencyType_Secret,
		EmergencyType_Secret_Voice,
		EmergencyType_Alarm_Ring,
	}
	//OTAP命令
	public enum _order{
		Order_NA = 0x00,//OTAP命令无效
		Read_List1_Length,//读取List1容量命令
		Read_list2_Length,//读取List2容量命令
		Read_List1_Node_Alias,//读取List1节点的名称命令
		Read_List2_Node_Alias,//读取List的2节点名称命令
		Read_List1_Node_Content,//读取List1节点内容命令
		Read_List2_Node_Content,//读取List2节点内容命令
		Copy_Add_List1_Node = 9,//从原List1节点复制添加一个List1节点命令
		/// <summary>
		/// Explicit values in _order are listed out of numeric order: Copy_Add_List1_Node is 9
		/// while the next two are 7 and 8, so no two members share a value. Members without an
		/// initializer continue from the previous one, so Delete_List2_Continuity_Node through
		/// OTAP_End run from 11 to 19.
		/// </summary>
		Add_List1_Node = 7,//添加一个List1节点命令
		Add_List2_Node = 8,//添加一个List2节点命令
		Delete_List1_Continuity_Node = 10,//连续删除List1节点命令
		Delete_List2_Continuity_Node,//连续删除List2节点命令
		Delete_List1_Some_Node,//删除指定的List1节点命令
		Delete_List2_Some_Node,//删除指定的List2节点命令
		Read_List1_Node_Some_Content,//读取List1节点的部分内容命令
		Rework_List1_Node_Some_Content,//修改List1节点的部分内容命令
		Rework_List2Type_Node_Some_Content,//修改List2节点的部分内容命令
		OTAP_Start,//开启OTAP修改编码的命令
		OTAP_End,//关闭OTAP修改编码的命令
	}
	//OTAP应答命令类型
	public enum _orderReply{
		OrderReply_RESEVER,//保留
		Read_List1Type_Length_Reply,//读List1类型长度的应答命令
		Read_list2Type_Length_Reply,//读取List2类型长度的应答命令
		Read_List1Type_Node_Alias_Reply,//读List1类型节点的别名的应答命令
		Read_List2Type_Node_Alias_Reply,//读取List2类型节点的别名的应答命令
		Read_List1Type_Node_Content_Reply,//读List1类型节点的内容的应答命令
		Read_List2Type_Node_Content_Reply,//读List2类型节点的内容的应答命令
		/// <summary>
		/// The gap jumps from 6 to 14, which matches Read_List1_Node_Some_Content in _order.
		/// OTAP_Start_Reply is 17, the same value as OTAP_Start, so a reply code lines up with the
		/// command it answers only where a value is given explicitly.
		/// </summary>
		Read_List1Type_Node_Some_Content_Reply = 14,//读List1类型节点的部分内容命令
		OTAP_Start_Reply = 17,//开启OTAP修改编码的命令
		OTAP_End_Reply,//关闭OTAP修改编码的命令
		Other_HRCP_OTAP_Operation_Reply = 128,//其他HRCP_OTAP操作命令
		Other_Third_Party_Reply = 255//第三方机写设下的应答命令
	}
	//List类型1
	public enum _list1Type{
		GeneralSettingList,//通用设置
		/// <summary>
		/// Members from DigitalChannelList to CoventionalContact take 14 through 22, one more each,
		/// so inserting a member here shifts every value after it.
		/// </summary>
		DigitalChannelList = 0x0E,//数字信道表
		ConvertionalRoamList,//模拟漫游表
		ScanList,//扫描表
		ConvertionalRXGroupList,//模拟接收组表
		ConvertionalEmergencySystem,//模拟紧急设置表
		OverTheAirEncyptKey,//OTA加密秘钥表
		PhoneList,//电话本表
		CoventionalContact,//模拟联系人表
		/// <summary>
		/// Values here restart at 1, after CoventionalContact has already reached 22.
		/// XPT_VoiceChannelList through XPT_QGSystem therefore take 1 to 12, and All_Contact is 13,
		/// just below DigitalChannelList at 14, so the two numeric ranges never overlap.
		/// </summary>
		XPT_VoiceChannelList = 0x01,//语音处理模式转换表
		XPT_DataChannelList,//数据处理模式转换表
		XPT_SiteVoiceList,//话务对讲网关表
		XPT_SiteDataList,//数据对讲网关表
		XPT_Personality,//人格资料表
		XPT_Contact,//联系人表
		XPT_RXGroupList,//接收组表
		XPT_EmergencySystem,//紧急设置表
		XPT_RoamList,//漫游表
		XPT_EncryptKey,//加密秘钥表
		XPT_ZoneList,//工作域表
		XPT_QGSystem,//快组表
		All_Contact = 0x0D,
		List1Type_NA = 0xFF//无效的List编码
	}
	//List类型2
	public enum _list2Type{
		List2Type_NA,//List2类型无效
		/// <summary>
		/// GroupListOf_RXGroupList and ChannelListOf_RoamList are set explicitly to the values they
		/// would get anyway. ChannelListOf_ZoneList through ChannelListOf_RXGroupList then follow
		/// on from 105 to 108.
		/// </summary>
		ChannelListOf_VoiceList = 101,//语音处理模式转换表
		ChannelListOf_DataList,//数据处理模式转换表
		GroupListOf_RXGroupList = 103,//接收组表
		ChannelListOf_RoamList = 104,//漫游表
		ChannelListOf_ZoneList,//工作域表
		ChannelListOf_ConvertionalRoamList,//模拟漫游表
		ChannelListOf_ScanList,//扫描表
		ChannelListOf_RXGroupList,//接收组表
	}
	public enum _listType{
		None,
		Scan,
		Roam,
	}
	//参数类型标志
	public enum _paramType{
		ParamType_NA,//无效参数
		_HomeChannal,//主信道
		_VoiceList,//话务处理模式转换命令的list内容
		_DataList,//数据处理模式转换命令的list内容
		_RoamList,//漫游表
		_TXContactName,//话务请求人名称
		_RXGroupList,//接收组
		_EmergencySystem,//紧急台
		_ParamGPSReportType,//GPS上报类型
		_ParamRRS,//中心距离
	}
	//是否选中
	public enum _select{
		Select_Off,//未选中
		Select_On//选中
	}
	//订阅错误代码枚举
	public enum _ErrorCode{
		OTAP_FAILED_NONE,//操作失败，未知错误
		OTAP_VERSION_ERR,//OTAP协议版本不符合
		OTAP_FORMAT_ERR,//OTAP格式错误
		OTAP_NONE_OPERATE_TYPE,//无效的操作类型
		OTAP_ILLEGAL_STRING_LENGTH,//OTAP私有字符编码非法
		OTAP_LINK_START_END_NOTCOMPARE,//LINK_START与LINK_END不匹配
		OTAP_NOT_FEATURE_CONTROL,//OTAP协议功能清单协商失败
		OTAP_NONE_LISTTYPE1_TO_SEARCH,//会话标志号打开错误
		OTAP_UNSUPPORT_ORDER,//无效的指令
		OTAP_LISTTYPE1_NOT_COMPARE_LISTTYPE2,//LIST_TYPE1与LIST_TYPE2匹配错误
		OTAP_LINK_START_ERR,//OTAP协商错误
		OTAP_LINK_END_ERR,//OTAP协商结束报错
		OTAP_COPY_TARGET_NOT_EXIST,//无效复制源节点号
		OTAP_LINKNUM_UP_TO_MAX,//List所包含的联系数量已经达到最大值
		OTAP_ADDING_ALIAS_EXIST,//被添加的节点已经存在
		OTAP_ILLEGAL_XPT_ID,//XPT_ID重复非法
		OTAP_ILLEGAL_COUNTNUM,//被操作的节点数量超过范围或者他是非法的
		OTAP_LOGIC_SET_ERR,//命名设置逻辑错误
		OTAP_MEMBER_CANNOT_ADD,//不可添加以非话务联系人为成员的组
		OTAP_DATA_OVERFLOW,//编码中的一些数据项与原有数据的最大长度不符,请检查自己的代码
		OTAP_NO_TARGET_CHOICE,//目标地址选择出错
		OTAP_SEND_FAILED,//发送失败
		OTAP_PRIVATE_CALL_NO_ACK,//私有呼叫忙呼
		OTAP_NO_ACK_FROM_TARGET,//无相应
		OTAP_APP_SHUT_DOWN,//关机
		OTAP_TX_FREQ_ERR,//发射频率错误
		OTAP_RX_FREQ_ERR,//接收频率错误
		OTAP_COLOR_CODE_ERR,//色码错误
		OTAP_PRIORITY_INTERRUPT_CHANNEL_ERR,//优先级不对
		OTAP_ADDING_ALIAS_SAME_TO_OTHERS,//被添加的节点与其他的节点名称重复
		OTAP_MODIFY_SAME_TO_OTHERS,//修改的名字与其他现存的名字重复
		OTAP_PAYLOAD_ERR,//payLoad错误
		OTAP_ERR_ACK,//对端命令请求错误
		OTAP_SEND_TIMEOUT,//发送超时
		OTAP_ILLEGAL_FORMAT,//参数格式非法
		OTAP_XPT_CONTACT_ID_EXIST,//模式转换增加时,可能由于联系人ID号的重复导致加入的字段不能够操作比如加入到ScanList等中
		OTAP_LOGIC_DELETE_ERR,//删除节点逻辑错误
		OTAP_DELETE_FAIL_DOWN_TO_MIN,//该上下话务台设备数量己经降至最小值
		OTAP_GPS_UNSUPPORTED,//对端不支持GPS注册
		/// <summary>
		/// Codes jump from 38 (OTAP_GPS_UNSUPPORTED) to 110. Values in between have no member, so
		/// casting a received code in that range gives an unnamed enum value.
		/// </summary>
		OTAP_XPT_SYSTEM_ERROR = 110,//系统错误
		OTAP_XPT_CHANNEL_BUSY,//当非应急广播话务时, 信道忙
		OTAP_XPT_CALL_TARGET_BUSY,//当上行话务时,终端忙
		OTAP_XPT_SAME_CALL_IS_ONGOING,//同类话务正在进行中
		OTAP_XPT_GROUP_CALL_ILLEGALITY,//组呼非法
		OTAP_XPT_DESTINATION_ILLEGALITY,//呼出目标非法
		OTAP_XPT_TX_DENY,//发射拒绝相应
		OTAP_XPT_DEDICATEDDATARPT_TXDENY,//SDS拒绝相应
		OTAP_XPT_TARGET_IS_NOACK,//目标已经离线
		OTAP_XPT_NET_ABNORMAL,//网络异常
		OTAP_XPT_HANDSHAKE_COLLISION,//HandShake冲突
	}

	//订阅或者共享的数据结构,提供数据结构层级,便于上层使用
	public class otapListPayLoad
	{
		public string		_pAlias;//设备名称
		public ushort	_usID;//设备的ID号
		/// <summary>
		/// This field holds either the mode-conversion ID or the activation count, depending on
		/// which list it belongs to.
		/// </summary>
		public ushort	_usXptID;//模式转换ID或开通次数
		/// <summary>
		/// This field holds values of _select stored as a byte, where 0 means off and 1 means on.
		/// </summary>
		public byte			_bySelect;//是否选中
	}
	//List1Type_VoiceChannelList,List1Type_DataChannelList时使用
	public class channelListOfDataListPayLoad : otapListPayLoad
	{
		/// <summary>
		/// A channel alias holds at most 16 bytes.
		/// </summary>
		public string		_pChannelAlias;// 信道的别名 信道别名最大16字节
		public byte			_ucChannelType;//信道类型, 指明信道的应用情况
	}
	//List2Type_ChannelListOfVoiceList	List2Type_ChannelListOfDataList时使用
	public class channelListPayLoad : otapListPayLoad
	{
		public string		_pChannelAlias;
	}
}
