/*
 * Values are implicit: internal 0, external 1, both 2.
 */
namespace DorraRo
{
	/// <summary>
	/// 如下位掩码标示上述参数设置的目标
	/// </summary>
	public enum SpeakerEnableDisableTarget
	{
		INTERNAL_SPEAKER = 0,
		EXTERNAL_SPEAKER,
		INTERNAL_AND_EXTERNAL_SPEAKER
	}
}
