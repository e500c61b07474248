namespace Pridevex.ZWave.SecurityCustomHAL
{
    /// <summary>
    /// Identifies a nonce by the node it was given to and its identifier (the nonce's first byte).
    /// </summary>
    public class ZWaveNonceKey
    {
        public ZWaveNonceKey(byte nodeId, byte key)
        {
            NodeId = nodeId;
            Key = key;
        }

        public byte NodeId { get; private set; }

        public byte Key { get; private set; }

        public override bool Equals(object obj)
        {
            ZWaveNonceKey other = obj as ZWaveNonceKey;
            return other != null && other.NodeId == NodeId && other.Key == Key;
        }

        public override int GetHashCode()
        {
            return (NodeId << 8) | Key;
        }
    }
}
