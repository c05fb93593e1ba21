/*
 * Command answering an online check with a result, a valid time and a target ID.
 */
using System;

namespace DorraRo
{
    public class OnlineAnswerRequest : CommandDataBase
    {
        public RadioOnlineResult _result;

        public UInt32 _validTime;

        public UInt32 _targetID;
    }
}
