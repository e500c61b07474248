using System;

namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// txOptions byte of the send data functions. Each flag is listed under every name the parts use.
    /// </summary>
    [Flags]
    public enum TransmitOptions : byte
    {
        None = 0x00,

        ACK = 0x01,
        LOW_POWER = 0x02,
        AUTO_ROUTE = 0x04,
        NO_ROUTE = 0x10,
        EXPLORE = 0x20,

        TRANSMIT_OPTION_ACK = ACK,
        TRANSMIT_OPTION_LOW_POWER = LOW_POWER,
        TRANSMIT_OPTION_AUTO_ROUTE = AUTO_ROUTE,
        TRANSMIT_OPTION_NO_ROUTE = NO_ROUTE,
        TRANSMIT_OPTION_EXPLORE = EXPLORE,

        Ack = ACK,
        LowPower = LOW_POWER,
        AutoRoute = AUTO_ROUTE,
        NoRoute = NO_ROUTE,
        Explore = EXPLORE,

        TransmitOptionAck = ACK,
        TransmitOptionLowPower = LOW_POWER,
        TransmitOptionAutoRoute = AUTO_ROUTE,
        TransmitOptionNoRoute = NO_ROUTE,
        TransmitOptionExplore = EXPLORE,
        TransmitOptionAutoRouteExplore = EXPLORE,
    }
}
