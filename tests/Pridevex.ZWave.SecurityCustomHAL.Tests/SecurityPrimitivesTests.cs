/*
 * Checks the static S0 routines of SecurityManager against fixed vectors. Encapsulating the
 * command must give Frame byte for byte, and decrypting Frame's payload must give the header byte
 * and the command back. A manager with no issued nonces must refuse to decrypt.
 */
using System;
using Pridevex.ZWave.SecurityCustomHAL;
using Xunit;

namespace Pridevex.ZWave.SecurityCustomHAL.Tests
{
    /// <summary>
    /// S0 primitives against vectors computed independently (python3 cryptography: AES-ECB key
    /// derivation, AES-OFB with IV = sender nonce || receiver nonce, CBC-MAC with zero IV over
    /// IV || [81, src, dst, len, ciphertext] zero-padded, first 8 bytes).
    /// </summary>
    public class SecurityPrimitivesTests
    {
        private static readonly byte[] NetworkKey = { 0x0F, 0x1E, 0x2D, 0x3C, 0x4B, 0x5A, 0x69, 0x78, 0x87, 0x96, 0xA5, 0xB4, 0xC3, 0xD2, 0xE1, 0xF0 };
        /// <summary>
        /// The sender nonce appears in Frame right after the two key bytes.
        /// </summary>
        private static readonly byte[] SenderNonce = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        private static readonly byte[] ReceiverNonce = { 0xA1, 0xA2, 0xA3, 0xA4, 0xA5, 0xA6, 0xA7, 0xA8 };
        // ASSOCIATION_SET group 2 with 17 nodes: 21 plain bytes with the header, two OFB blocks.
        private static readonly byte[] Command = { 0x85, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x12, 0x13 };
        private static readonly byte[] Frame = { 0x98, 0x81, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x44, 0x1E, 0xF6, 0x45, 0x46, 0xF3, 0x21, 0x54, 0xF9, 0xFF, 0x63, 0x7E, 0xDB, 0x74, 0x9D, 0x3C, 0xAA, 0x74, 0xDA, 0x15, 0xF7, 0xA1, 0xC4, 0xCB, 0x1B, 0xC1, 0x94, 0xB8, 0x4F, 0x61 };

        [Fact]
        public void EncapsulationMatchesTheVector()
        {
            // The last two arguments are the source node 1 and the destination node 5, which enter
            // the MAC computation.
            Assert.Equal(Frame, SecurityManager.EncapsulateMessage(NetworkKey, Command, SenderNonce, ReceiverNonce, 1, 5));
        }

        [Fact]
        public void DecryptionGivesTheHeaderAndCommandBack()
        {
            // Payload removes the first two bytes, the class and command keys, because
            // DecryptMessage takes only what follows them.
            byte[] message = SecurityManager.DecryptMessage(NetworkKey, Payload(Frame), ReceiverNonce, 1, 5);
            // The first decrypted byte is the header byte, 0 here, and the command follows it.
            Assert.Equal(0, message[0]);
            Assert.Equal(Command, new ArraySegment<byte>(message, 1, message.Length - 1));
        }

        [Fact]
        public void DecryptPayloadRefusesAnUnknownNonceAndAShortFrame()
        {
            // This manager has issued no receiver nonce, so the nonce carried by Frame is not
            // known to it.
            SecurityManager securityManager = new SecurityManager(null, null, NetworkKey, null);
            SecurityException unknown = Assert.Throws<SecurityException>(() => securityManager.DecryptPayload(Payload(Frame), 1));
            Assert.Contains("nonce", unknown.Message);
            // A 10-byte payload is too short for a frame and is refused.
            Assert.Throws<SecurityException>(() => securityManager.DecryptPayload(new byte[10], 1));
        }

        private static byte[] Payload(byte[] frame)
        {
            byte[] payload = new byte[frame.Length - 2];
            Array.Copy(frame, 2, payload, 0, payload.Length);
            return payload;
        }
    }
}
