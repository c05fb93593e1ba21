// 系統工單更新結構(由CommandData轉換而來)
using System;

namespace DorraRo
{
    public class WorkOrdersUpdateDataRequest: CommandDataBase
    {
        public Int32 MAX_DATA_COUNT; //一次帶INFO最大數量
        /// <summary>
        /// Stored as a Byte, so this count holds only 0 to 255, narrower than the Int32 maximum
        /// field.
        /// </summary>
        public Byte _currentCount; //目前帶INFO數量
        public Byte _operationType;

        public UInt32 _requestId;
        public UInt32 _srcIP; //ObleLor Node IP
        public UInt32 _destIP;
        
        /// <summary>
        /// Declared without an initializer, so it stays null until assigned.
        /// </summary>
        public WorkOrders_ContentData [] _configurationDatas;
    }
}
