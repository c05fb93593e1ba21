using System;

namespace DorraRo
{
    public delegate void RENTANIXEventHandler(EventBase e);

    public class EventBase
    {
        /// <summary>
        /// Starts at 0, which matches no EventType member until SetEventType is called.
        /// </summary>
        private EventType _eventID;

        public EventType GetEventType()
        {
            return _eventID;
        }

        public void SetEventType(EventType type)
        {
            _eventID = type;
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 is never one of these kinds.
        /// </summary>
        public enum EventType
        {
            RRS = 1,

            LP = 2,

            TMP = 3,

            RCP = 4,

            TP = 5,

            DTP = 6,

            SYS = 7,

            REPEATER_STATUS = 8       
        }


    }




    public partial class ListenerBase : IDisposable
    {
        protected RENTANIXEventHandler _handler;
        protected unsafe ListenerBaseAdapter* _adapter;

        // 设置事件回调函数
        public void SetEventHandler(RENTANIXEventHandler e)
        {
            _handler = e;
        }

        /// <summary>
        /// _handler is invoked directly. Calling this before SetEventHandler throws
        /// NullReferenceException.
        /// </summary>
        public void EventHandlerExcute(EventBase e)
        {
            _handler(e);
        }

        /// <summary>
        /// Resources are released only when disposing is true. With false, nothing is cleaned up.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cleanup managed resources and unmanaged resources.
                ReleaseResources();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class ServiceBase : ListenerBase
    {


        // 添加指向服务类自身的指针，进行方法调用
        unsafe CServiceBase* _serviceBase;

        // 命令打包助手类的指针
        unsafe CCommandBuilder* _build;


        /// <summary>
        /// Stores the native service and builder pointers as given. Neither is checked for null.
        /// </summary>
        public unsafe ServiceBase(CServiceBase* serviceBase, CCommandBuilder* build)
        {
            bool initialized = false;
            try
            {
                // 初始化指针
                _serviceBase = serviceBase;
                _build = build;

                initialized = true;
            }
            finally
            {
                // Reached without initialized set only if an assignment threw. Base resources are
                // then released before the exception propagates.
                if (!initialized)
                {
                    // Dispose(true) is called to cleanup managed resources and unmanaged
                    // resources in case excetion happened after(including) the allocation of
                    // unmanaged resource.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Sets the handler and registers this service's listener with the engine. Registering
        /// again only replaces the handler.
        /// </summary>
        public unsafe void Register(RENTANIXEventHandler handler)
        {
            SetEventHandler(handler);
            if (_adapter == null)
            {
                _adapter = ListenerBaseAdapter.Create(this, _serviceBase);
                _serviceBase->RegisterListener(_adapter);
            }
        }

        public unsafe void SetTimeOut(int milliseconds, TimeoutType type)
        {
            _serviceBase->SetTimeOut(milliseconds, (int)type);
        }

        /// <summary>
        /// Returns the request ID that the send status will carry, or -1 when the engine does not
        /// accept the command.
        /// </summary>
        public unsafe int SendCommand(CommandDataBase data, OptionCode opcode, UInt32 channelID)
        {
            return _serviceBase->SendCommand(_build->Pack(data), (int)opcode, channelID);
        }
    }

}
