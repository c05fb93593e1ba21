// Stand-in for the native radio-network engine's command builder (see NativeModule.cs): it keeps
// the handed-in managed command through a GCHandle until the service has taken it.
using System;
using System.Runtime.InteropServices;

namespace DorraRo
{
    public struct CCommandBuilder
    {
        public IntPtr Pack(CommandDataBase data)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(data));
        }

        public static void Release(IntPtr packed)
        {
            GCHandle.FromIntPtr(packed).Free();
        }
    }
}
