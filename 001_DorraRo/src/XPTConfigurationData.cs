/*
 * A target and operation byte pair that does not derive from CommandDataBase.
 */
using System;

namespace DorraRo
{
    public class XPTConfigurationData
    {
        public Byte target; 
        public Byte operation;
    }
}
