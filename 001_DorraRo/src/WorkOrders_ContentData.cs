/*
 * Work order content: a time, a code, a status code, and name and info strings, each string paired
 * with a separate UInt16 length field.
 */
using System;

namespace DorraRo
{
    public class WorkOrders_ContentData
    {
        public UInt32 Time;                           
        public UInt32 Code;                           
        public UInt32 StatusCode;
        public UInt16 NameLength;                     
        public String Name;                           
        public UInt16 InfoLength;                     
        public String Info;
    }
}
