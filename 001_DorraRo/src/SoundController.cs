/*
 * Forwards sound and RTP operations to the native framework in NativeModule.kl. Playback, device
 * counting and port setup pass their arguments straight through. SendRTPData copies a managed byte
 * array into a native buffer that lives only for one send. The receive callback is registered with
 * the native side and also kept in a static field.
 */
using System;

namespace DorraRo
{
    public delegate void ADKRTPDataReceived(byte[] buffer, UInt32 channelID);

    public  class SoundController
    {

        /// <summary>
        /// Static, so it is shared by every instance and the last registered callback replaces
        /// earlier ones; holding it keeps the delegate reachable while native code may call it.
        /// </summary>
        public static ADKRTPDataReceived _receiveFunction;

        public unsafe void PlayChannelSound( UInt32 channelID, UInt32 voiceInputDevID, UInt32 voiceOutputDevID, int playflag = 0)
        {
            NativeModule.kl->PlayChannelSound(channelID, voiceInputDevID, voiceOutputDevID, playflag,
                                                  Media_Payload_Types.MPTDK_PT_PCMU, 500);
        }

        public unsafe int GetSoundDeviceCount(Boolean isInput)
        {
            return NativeModule.kl->GetSoundDeviceCount(isInput);
        }

        public unsafe void SendRTPData(byte[] buffer, UInt32 channelID)
        {
            // A null buffer throws at buffer.Length before any native memory is taken.
            byte* pbuffer = (byte*)NativeModule.getSomeRTPMemory((UInt32)buffer.Length);
            // MagageArray Copy to unmanaged Array
            for (int i = 0; i < buffer.Length; i++)
                *(pbuffer + i) = buffer[i];

            NativeModule.kl->SendRTPData(pbuffer, (UInt32)buffer.Length, channelID);

            NativeModule.FreeSomeRTPMemory(pbuffer);
        }
        
        public unsafe void SetRTPDataReceivePort(UInt32 slot1IP, UInt16 solt1Port, UInt32 slot2IP, UInt16 solt2Port)
        {
            NativeModule.kl->SetRTPDataReceivePort(slot1IP, solt1Port, slot2IP, solt2Port);
        }

        public unsafe void SetRTPDataReceiveCallBackFun(ADKRTPDataReceived receiveFunction)
        {
            _receiveFunction = receiveFunction;
            NativeModule.kl->SetRTPDataReceiveCallBack(receiveFunction);
        }
    }
}
