namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// Application memory of the Z-Wave module (Serial API MEMORY_GET_BUFFER, MEMORY_PUT_BYTE,
    /// MEMORY_PUT_BUFFER).
    /// </summary>
    public interface IControllerMemory
    {
        byte GetByte(uint offset);

        void PutByte(uint offset, byte value);

        byte[] GetBuffer(uint offset, byte length);

        void PutBuffer(uint offset, byte[] buffer, uint length);
    }
}
