/*
 * Wraps the native framework pointer NativeModule.kl, which is reached through the type name and
 * so is shared by every instance. The constructor creates only the SoundController. Initialize,
 * Uninitialize, the channel and repeater voice calls and GetService all forward straight to kl, so
 * each needs kl to be set. GetService builds one ServiceBase per service type and caches it, and
 * Dispose destroys and frees the native framework and then clears kl.
 */
using System;


namespace DorraRo
{
    public class RENTANIXFramework : IDisposable
    {
        /// <summary>
        /// Created by the constructor and returned by GetSoundController, so every caller shares
        /// this one instance.
        /// </summary>
        SoundController _soundController;
        /// <summary>
        /// Cache for the SYSTEM service; each service field below caches one other service type in
        /// the same way.
        /// </summary>
        ServiceBase _system;

        // 各种Service对象
        ServiceBase _rrs;
        ServiceBase _lp;
        ServiceBase _rcp;
        ServiceBase _tms;
        ServiceBase _tp;
        ServiceBase _dt;


        /// <summary>
        /// Only the sound controller is created here; services are built on demand by GetService.
        /// </summary>
        public  RENTANIXFramework()
        {
            _soundController = new SoundController();
        }

        unsafe void m_releaseFramework()
        {
            CADKFramework* pFW = NativeModule.kl;
            if (NativeModule.kl != null)
            {
                NativeModule.kl->Destroy();

                NativeModule.delete(pFW);
                NativeModule.kl = null;
            }
        }

        /// <summary>
        /// Calls kl directly, so kl must still be set, which means before Dispose.
        /// </summary>
        public unsafe void Initialize()
        {
            NativeModule.kl->Initialize();
        }

        public unsafe void Uninitialize()
        {
            NativeModule.kl->Uninitialize();
        }

        /// <summary>
        /// Returns the cached ServiceBase for the type and creates it on the first request; a type
        /// outside the seven cases gives null.
        /// </summary>
        public unsafe ServiceBase GetService(ServiceType serviceType)
        {
            // The native service and builder are fetched on every call, even when a cached wrapper
            // is then returned, and the enum is cast by numeric value, so both enums must keep the
            // same numbers.
            CServiceBase* pServ = NativeModule.kl->GetService((CServiceBase.ServiceType)serviceType);
            CCommandBuilder* pBuild = NativeModule.kl->BuildHandle();

            // Each case creates its wrapper only while the field is null, so the pointers from the
            // first call stay fixed and pointers fetched later for that type are dropped.
            switch (serviceType)
            {
                case ServiceType.RCP:
                    if (_rcp == null)
                        _rcp = new ServiceBase(pServ, pBuild);

                    return _rcp;

                case ServiceType.LP:
                    if (_lp == null)
                        _lp = new ServiceBase(pServ, pBuild);

                    return _lp;

                case ServiceType.RRS:
                    if (_rrs == null)
                        _rrs = new ServiceBase(pServ, pBuild);

                    return _rrs;

                case ServiceType.TMP:
                    if (_tms == null)
                        _tms = new ServiceBase(pServ, pBuild);

                    return _tms;

                case ServiceType.SYSTEM:
                    if (_system == null)
                        _system = new ServiceBase(pServ, pBuild);

                    return _system;

                case ServiceType.TP:
                    if (_tp == null)
                        _tp = new ServiceBase(pServ, pBuild);

                    return _tp;

                case ServiceType.DTP:
                    if (_dt == null)
                        _dt = new ServiceBase(pServ, pBuild);

                    return _dt;

                // The native GetService and BuildHandle calls have already run for this type
                // before null is returned.
                default:
                    return null;
            }

        }

        public SoundController GetSoundController()
        {
            return _soundController;
        }

        // 通道管理接口
        public unsafe void ResetChannel(UInt32 channelID)
        {
            // Each channel and voice method below passes its arguments unchanged to kl and returns
            // its result, if it has one.
            NativeModule.kl->ResetChannel(channelID);
        }

        public unsafe void DisableChannel(UInt32 channelID, Boolean disable)
        {
            NativeModule.kl->DisableChannel(channelID, disable);
        }

        public unsafe void DisableAutoRoute(UInt32 channelID, Boolean disable)
        {
            NativeModule.kl->DisableAutoRoute(channelID, disable);
        }

        public unsafe Boolean DeleteChannel(UInt32 channelID)
        {
            return NativeModule.kl->DeleteChannel(channelID);
        }

        public unsafe void SetHeardBeatInterval(UInt32 channelID, UInt32 interval)
        {
            NativeModule.kl->SetHeardBeatInterval(channelID, interval);
        }

        public unsafe void SetChannelSubNet(UInt32 channelID, Byte subnet)
        {
            NativeModule.kl->SetChannelSubNet(channelID, subnet);
        }

        public unsafe void ConfigurationRoute(UInt32 radioID, UInt32 channelID)
        {
            NativeModule.kl->ConfigurationRoute(radioID, channelID);
        }

        public unsafe  Boolean PausedRepeaterChannelRXVoice(UInt32 ChannelID, Boolean paused)
        {
            return NativeModule.kl->PausedRepeaterChannelRXVoice(ChannelID, paused);
        }

        public unsafe Boolean IsRepeaterChannelVoicePaused(UInt32 ChannelID)
        {
            return NativeModule.kl->IsRepeaterChannelVoicePaused(ChannelID);
        }

        public unsafe Boolean PausedRepeaterChannelTXVoice(UInt32 channelID, Boolean paused)
        {
            return NativeModule.kl->PausedRepeaterChannelTXVoice(channelID, paused);
        }

        public unsafe Boolean IsRepeaterChannelTXVoicePaused(UInt32 channelID)
        {
            return NativeModule.kl->IsRepeaterChannelTXVoicePaused(channelID);
        }

        public unsafe Boolean StartVoiceRecord(UInt32 ChannelID, UInt32 SenderID, UInt32 TargetID)
        {
            return NativeModule.kl->StartVoiceRecord(ChannelID, SenderID, TargetID);
        }

        public unsafe Boolean StopVoiceRecord(UInt32 ChannelID)
        {
            return NativeModule.kl->StopVoiceRecord(ChannelID);
        }

        /// <summary>
        /// With disposing false nothing is released; with true, the null check on kl makes a second
        /// call do nothing.
        /// </summary>
        protected virtual unsafe void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                CADKFramework* pFW = NativeModule.kl;
                if (NativeModule.kl != null)
                {
                    // Destroy runs on the framework before delete frees the memory that pFW points
                    // to.
                    NativeModule.kl->Destroy();

                    NativeModule.delete(pFW);
                    // Clearing kl affects every instance, while the cached ServiceBase wrappers
                    // keep the pointers they were given.
                    NativeModule.kl = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
