using System;
using System.Runtime.InteropServices;

namespace DorraRo
{
    /// <summary>
    /// The wrapper's unmanaged half of a listener: the engine holds a pointer to it and hands each
    /// event to it, and it forwards the event to the managed ListenerBase it keeps a handle of.
    /// </summary>
    public unsafe struct ListenerBaseAdapter
    {
        IntPtr _listener;
        public CServiceBase* _service;

        public static ListenerBaseAdapter* Create(ListenerBase listener, CServiceBase* service)
        {
            ListenerBaseAdapter* adapter = (ListenerBaseAdapter*)Marshal.AllocHGlobal(sizeof(ListenerBaseAdapter));
            adapter->_listener = GCHandle.ToIntPtr(GCHandle.Alloc(listener));
            adapter->_service = service;
            return adapter;
        }

        public void OnEvent(EventBase e)
        {
            ((ListenerBase)GCHandle.FromIntPtr(_listener).Target).EventHandlerExcute(e);
        }

        public static void Free(ListenerBaseAdapter* adapter)
        {
            if (adapter->_service != null)
                adapter->_service->UnregisterListener(adapter);
            GCHandle.FromIntPtr(adapter->_listener).Free();
            Marshal.FreeHGlobal((IntPtr)adapter);
        }
    }

    public partial class ListenerBase
    {
        /// <summary>
        /// Unregisters the listener from its service and frees the adapter and its handle.
        /// </summary>
        protected unsafe void ReleaseResources()
        {
            if (_adapter != null)
            {
                ListenerBaseAdapter.Free(_adapter);
                _adapter = null;
            }
        }
    }
}
