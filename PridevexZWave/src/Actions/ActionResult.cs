namespace Pridevex.ZWave.Actions
{
    /// <summary>
    /// Outcome of an action: its state and the data a handler kept from the answer.
    /// </summary>
    public class ActionResult
    {
        public ActionStates State { get; set; }

        public byte[] ResponseData { get; set; }
    }
}
