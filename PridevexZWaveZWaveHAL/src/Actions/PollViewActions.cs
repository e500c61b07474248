namespace Pridevex.ZWave.ZWaveHAL.Actions
{
    /// <summary>
    /// Actions of the poll view. CustomLoader creates it (or a plugin's subclass) and the entry
    /// point hands it every received frame after the associations and nodes views.
    /// </summary>
    public class PollViewActions : ActionsHAL
    {
        public PollViewActions(BaseEntryPointHAL entryPoint)
            : base(entryPoint)
        {
        }
    }
}
