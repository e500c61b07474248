/*
 * Names the status byte values; a byte that is cast in but not listed, such as 0x83, matches no
 * name.
 */
namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Status byte of ZW_APPLICATION_UPDATE.
    /// </summary>
    public enum ApplicationControllerUpdateStatuses : byte
    {
        NONE = 0x00,
        SUC_ID = 0x10,
        DELETE_DONE = 0x20,
        ADD_DONE = 0x40,
        ROUTING_PENDING = 0x80,
        NODE_INFO_REQ_FAILED = 0x81,
        NODE_INFO_REQ_DONE = 0x82,
        NODE_INFO_RECEIVED = 0x84,
    }
}
