/*
 * A command carrying one button and its operation: PRESE (0) or RELEASE (1).
 */
namespace DorraRo
{
    public enum ButtonOperation
    {
        PRESE = 0,
        RELEASE = 1
    }

    public class ButtonKeyboardOperationRequest : CommandDataBase
    {
        public Buttons _button;
        public ButtonOperation _operation;
    }
}
