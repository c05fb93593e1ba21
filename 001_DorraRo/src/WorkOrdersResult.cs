/*
 * Outcome codes for work orders, where zero means success and 255 is Reserved.
 */
namespace DorraRo
{
    public enum WorkOrdersResult
    {
        Success = 0,
        Source_Send_Failure = 1,
        Target_Upate_Failure = 2,
        No_ACK_From_Target = 3,
        Reserved = 255
    }
}
