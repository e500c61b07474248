namespace Pridevex.ZWave.Events
{
    /// <summary>
    /// Reads length bytes at offset from the external storage that stands in for the controller's
    /// memory.
    /// </summary>
    public delegate byte[] GetExternalStorageBufferEventHandler(uint offset, byte length);

    /// <summary>
    /// Writes length bytes of buffer at offset of the external storage.
    /// </summary>
    public delegate void PutExternalStorageBufferEventHandler(uint offset, byte[] buffer, uint length);

    public delegate void LearnModeStatusChangedEventHandler(LearnModeStatusChangedEventArgs args);

    public delegate void ControllerUpdatedEventHandler(ControllerUpdatedEventArgs args);

    /// <summary>
    /// An application command received from a node.
    /// </summary>
    public delegate void DeviceAppCommandHandlerEventHandler(DeviceAppCommandHandlerEventArgs args);

    public delegate void ResponseReceivedEventHandler(object sender, ResponseReceivedEventArgs args);
}
