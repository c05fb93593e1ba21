using System;


namespace DorraRo
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    internal class CCommDataStructClr
    {
    }

    // 以下结构为ADKCE会遇到的PreComm结构的结构体
    //////////////////////////////////////////////

    /// <summary>
    ///  GPS数据结构
    /// </summary>
    public class GPSData
    {
        public SByte status;							//GPS状态
        public String time;					//ASIIC类型 (GPGGA:2位时+4位分+2位秒)
        public String date;						//ASIIC类型 (GPRMC:2位日+2位月+3位年)
        /// <summary>
        /// The hemisphere is a letter in a signed byte, separate from the GPGGA latitude text, so
        /// read the two together.
        /// </summary>
        public SByte northsouth;					//n:北纬 s:南纬
        public String latitude;					//ASIIC类型 (GPGGA)
        /// <summary>
        /// As with northsouth, the east or west letter is kept apart from the longitude text.
        /// </summary>
        public SByte eastwest;					//e:东经 w:西经
        public String longitude;					//ASIIC类型 (GPGGA)
        public String speed;				//地面速率 ASIIC类型 (GPRMC)
        public String direction;			//地面航向 ASIIC类型 (GPRMC)
    }

    /// <summary>
    ///  蓝牙数据结构
    /// </summary>
    public class BTData
    {
        public String _UUID;		//蓝牙连接的UUID
        public UInt16 _major;	    //major
        public UInt16 _minor;	    //minor
        /// <summary>
        /// Both power values are signed dBm. RSSI is negative, so widening it to Byte would corrupt
        /// it.
        /// </summary>
        public SByte _txPower;	    //发送的功率dbm
        public SByte _rssi;	        //接收到的信号强度dbm（负数）
    }
}
