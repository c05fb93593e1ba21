/*
 * Types for announcing a file transfer: the request gives a file name, size and target ID, the
 * received announcement exposes name and size, and the answer request returns a result byte to the
 * sender.
 */
using System;

namespace DorraRo
{
    public class DataTransmitAnswerRequest : CommandDataBase
    {
        public byte _result;

        public UInt32 _senderID;

        public DataTransmitAnswerRequest(byte result, UInt32 senderID)
        {
            _result = result;
            _senderID = senderID;
        }
    }

    public class DataTransmitRequest : CommandDataBase
    {
        /// <summary>
        /// UInt16 limits the size value to 65535.
        /// </summary>
        public UInt16 _fileSize;

        public string _fileName = null;

        public UInt32 _targetID;

        public DataTransmitRequest(UInt16 fileSize, string fileName, UInt32 targetID)
        {
            _fileSize = fileSize;
            _fileName = fileName;
            _targetID = targetID;
        }
    }

    public class DataTransmitRequestData : StateBase
    {
        public string _fileName = null;

        public UInt16 _fileSize = 0;
    }
}
