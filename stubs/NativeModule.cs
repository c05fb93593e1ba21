// Stand-in for the native radio-network engine, which is not part of this project and is not
// rebuilt here. It holds only what the DorraRo wrapper calls, as unmanaged structs, so that the
// wrapper's pointer code runs unchanged. See CADKFramework.cs for what it does.
using System;
using System.Runtime.InteropServices;

namespace DorraRo
{
    public static unsafe class NativeModule
    {
        static CADKFramework* _kl;

        /// <summary>
        /// The engine, created on first use and again after delete or after the wrapper sets it
        /// to null.
        /// </summary>
        public static CADKFramework* kl
        {
            get
            {
                if (_kl == null)
                {
                    _kl = (CADKFramework*)Marshal.AllocHGlobal(sizeof(CADKFramework));
                    *_kl = default(CADKFramework);
                }
                return _kl;
            }
            set { _kl = value; }
        }

        public static void delete(CADKFramework* framework)
        {
            if (framework == null)
                return;
            Marshal.FreeHGlobal((IntPtr)framework);
            if (framework == _kl)
                _kl = null;
        }

        public static byte* getSomeRTPMemory(UInt32 size)
        {
            return (byte*)Marshal.AllocHGlobal((int)Math.Max(size, 1u));
        }

        public static void FreeSomeRTPMemory(byte* memory)
        {
            Marshal.FreeHGlobal((IntPtr)memory);
        }
    }

    public enum Media_Payload_Types
    {
        MPTDK_PT_PCMU = 0
    }
}
