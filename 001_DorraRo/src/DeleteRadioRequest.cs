/*
 * Command payload naming one target radio and one source radio ID.
 */
using System;

namespace DorraRo
{
    public class DeleteRadioRequest : CommandDataBase
    {
        public UInt32 _targetID = 0;

        public UInt32 _sourceID;
    }
}
