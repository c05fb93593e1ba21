/*
 * Enumerations for the Telemetry program, plus an empty ReSendCommand class; VIOAction,
 * VIOAlarmType and ControlEventEnum each hold only None.
 */
namespace Telemetry.src
{
    /// <summary>
    /// Stored as numbers in the radio XML.
    /// </summary>
    public enum RadioTypeEnum
    {
        /// <summary>
        /// Neither member has a set value, so Radio is 0 and MobileRadio is 1.
        /// </summary>
        Radio,
        MobileRadio
    }

    public enum VIOName
    {
        IO1,
        IO2,
        IO3,
        IO4,
        IO5,
        IO6
    }

    public enum VIOAction
    {
        None
    }

    public enum VIOAlarmType
    {
        None
    }

    public enum EmailAlarmStatus
    {
        Disabled,
        Enabled
    }

    public enum ListBoxItemBackgroundEum
    {
        ListBoxItemNormalBackground,
        ListBoxItemHasBackground,
        ListBoxItemAlarmBackground
    }

    public enum ControlEventEnum
    {
        None
    }

    public class ReSendCommand
    {
    }
}
