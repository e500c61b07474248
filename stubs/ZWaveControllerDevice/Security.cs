// Stand-in for: the S0 security layer (COMMAND_CLASS_SECURITY 0x98) of a Z-Wave node: nonces, AES-128 OFB
// encryption and CBC-MAC with keys derived from the network key, network key set/verify, scheme get/inherit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ZWaveControllerDevice
{
    partial class Node
    {
        class S0State
        {
            public byte[] NetworkKey;
            public readonly Dictionary<byte, Tuple<byte[], DateTime>> Nonces = new Dictionary<byte, Tuple<byte[], DateTime>>();
            public readonly Queue<Tuple<byte[], DateTime>> Outgoing = new Queue<Tuple<byte[], DateTime>>();
        }

        public static byte[] DefaultNetworkKey = new byte[16];
        static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();
        static readonly byte[] SecureCcs = { 0x25, 0x85 };
        const int NonceLifetime = 20;
        S0State secure;

        void InitSecurity()
        {
            secure = new S0State { NetworkKey = (byte[])DefaultNetworkKey.Clone() };
            foreach (byte cc in SecureCcs) Versions[cc] = 1;
            groups = new[] { new List<byte>(), new List<byte>() };
        }

        static byte[] Aes(byte[] key, byte[] block)
        {
            using (var aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Mode = CipherMode.ECB; aes.Padding = PaddingMode.None; aes.Key = key;
                using (var e = aes.CreateEncryptor()) return e.TransformFinalBlock(block, 0, 16);
            }
        }

        static byte[] Fill(byte b) => Enumerable.Repeat(b, 16).ToArray();

        /// <summary>AES-128 OFB with Ke = AES(NK, 0xAA x16); the same call encrypts and decrypts.</summary>
        static byte[] Ofb(byte[] networkKey, byte[] iv, byte[] data)
        {
            byte[] ke = Aes(networkKey, Fill(0xAA)), stream = iv, r = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                if (i % 16 == 0) stream = Aes(ke, stream);
                r[i] = (byte)(data[i] ^ stream[i % 16]);
            }
            return r;
        }

        /// <summary>CBC-MAC with Ka = AES(NK, 0x55 x16) over IV then [header, src, dst, len, ciphertext] zero padded; first 8 bytes.</summary>
        static byte[] Mac(byte[] networkKey, byte[] iv, byte header, byte src, byte dst, byte[] cipher)
        {
            byte[] ka = Aes(networkKey, Fill(0x55)), state = Aes(ka, iv);
            byte[] auth = new[] { header, src, dst, (byte)cipher.Length }.Concat(cipher).ToArray();
            for (int i = 0; i < auth.Length; i += 16)
            {
                byte[] block = new byte[16];
                for (int j = 0; j < 16; j++) block[j] = (byte)(state[j] ^ (i + j < auth.Length ? auth[i + j] : 0));
                state = Aes(ka, block);
            }
            return state.Take(8).ToArray();
        }

        byte[] NewNonce()
        {
            foreach (var k in secure.Nonces.Where(x => (DateTime.Now - x.Value.Item2).TotalSeconds > NonceLifetime).Select(x => x.Key).ToList())
                secure.Nonces.Remove(k);
            byte[] n = new byte[8];
            do rng.GetBytes(n); while (n[0] == 0 || secure.Nonces.ContainsKey(n[0]));
            secure.Nonces[n[0]] = Tuple.Create(n, DateTime.Now);
            return n;
        }

        void ReceiveSecure(byte src, byte[] cmd, List<byte[]> replies)
        {
            switch (cmd[1])
            {
                case 0x40: // NONCE_GET -> NONCE_REPORT
                    replies.Add(new byte[] { 0x98, 0x80 }.Concat(NewNonce()).ToArray());
                    break;
                case 0x80: // NONCE_REPORT: the host's nonce for the next queued encrypted reply
                    {
                        if (cmd.Length < 10) return;
                        while (secure.Outgoing.Count > 0 && (DateTime.Now - secure.Outgoing.Peek().Item2).TotalSeconds > NonceLifetime)
                            secure.Outgoing.Dequeue();
                        if (secure.Outgoing.Count == 0) { Log("nonce report not needed, ignored"); return; }
                        replies.Add(Encapsulate(secure.Outgoing.Dequeue().Item1, cmd.Skip(2).Take(8).ToArray(), src));
                        if (secure.Outgoing.Count > 0) replies.Add(new byte[] { 0x98, 0x40 });
                        break;
                    }
                case 0x04: // SCHEME_GET -> SCHEME_REPORT (scheme 0), not encrypted
                    replies.Add(new byte[] { 0x98, 0x05, 0x00 });
                    break;
                case 0x81: case 0xC1: // MESSAGE_ENCAPSULATION (_NONCE_GET)
                    {
                        byte[] plain = Decapsulate(cmd, src);
                        if (plain == null || plain.Length < 3) return;
                        // The first decrypted byte holds the S0 sequencing flags for a message
                        // split over two frames; here it is dropped unread, so each half of a
                        // split message would be handled as a whole command, unlike a real S0
                        // node, which joins the halves first.
                        byte[] inner = plain.Skip(1).ToArray();
                        Log("decrypted: " + Link.Hex(inner, inner.Length));
                        var inside = new List<byte[]>();
                        if (inner[0] == 0x98) SecureOnlyCommand(inner, inside);
                        else Receive(src, inner, inside, true);
                        bool waiting = secure.Outgoing.Count > 0;
                        foreach (byte[] r in inside) secure.Outgoing.Enqueue(Tuple.Create(r, DateTime.Now));
                        if (cmd[1] == 0xC1) replies.Add(new byte[] { 0x98, 0x80 }.Concat(NewNonce()).ToArray());
                        if (!waiting && secure.Outgoing.Count > 0) replies.Add(new byte[] { 0x98, 0x40 });
                        break;
                    }
            }
        }

        void SecureOnlyCommand(byte[] inner, List<byte[]> replies)
        {
            switch (inner[1])
            {
                case 0x02: // COMMANDS_SUPPORTED_GET -> REPORT [reportsToFollow, supported..., 0xEF mark, controlled...]
                    replies.Add(new byte[] { 0x98, 0x03, 0x00 }.Concat(SecureCcs).ToArray());
                    break;
                case 0x06: // NETWORK_KEY_SET [key 16] -> NETWORK_KEY_VERIFY (encrypted with the new key)
                    if (inner.Length < 18) return;
                    secure.NetworkKey = inner.Skip(2).Take(16).ToArray();
                    Log("network key set to " + Link.Hex(secure.NetworkKey, 16));
                    replies.Add(new byte[] { 0x98, 0x07 });
                    break;
                case 0x08: // SCHEME_INHERIT -> SCHEME_REPORT
                    replies.Add(new byte[] { 0x98, 0x05, 0x00 });
                    break;
            }
        }

        /// <summary>98 81|C1, senderNonce(8), ciphertext, receiverNonceId, MAC(8). Uses the network key; a NETWORK_KEY_SET
        /// may also come with the all-zero temporary key of the inclusion.</summary>
        byte[] Decapsulate(byte[] cmd, byte src)
        {
            if (cmd.Length < 2 + 8 + 1 + 1 + 8) { Log("encapsulated frame too short"); return null; }
            byte[] senderNonce = cmd.Skip(2).Take(8).ToArray();
            byte[] cipher = cmd.Skip(10).Take(cmd.Length - 19).ToArray();
            byte nonceId = cmd[cmd.Length - 9];
            byte[] mac = cmd.Skip(cmd.Length - 8).ToArray();
            if (!secure.Nonces.TryGetValue(nonceId, out var mine)) { Log("unknown or expired receiver nonce " + nonceId.ToString("X2") + ", dropped"); return null; }
            secure.Nonces.Remove(nonceId);
            byte[] iv = senderNonce.Concat(mine.Item1).ToArray();
            if (Mac(secure.NetworkKey, iv, cmd[1], src, Id, cipher).SequenceEqual(mac))
                return Ofb(secure.NetworkKey, iv, cipher);
            byte[] temp = new byte[16];
            byte[] plain = Ofb(temp, iv, cipher);
            if (Mac(temp, iv, cmd[1], src, Id, cipher).SequenceEqual(mac) && plain.Length > 2 && plain[1] == 0x98 && plain[2] == 0x06)
                return plain;
            Log("MAC does not match, dropped");
            return null;
        }

        byte[] Encapsulate(byte[] inner, byte[] receiverNonce, byte dest)
        {
            byte[] senderNonce = new byte[8];
            rng.GetBytes(senderNonce);
            byte[] iv = senderNonce.Concat(receiverNonce).ToArray();
            // The leading byte is always zero, so every reply goes out as one unsequenced S0
            // message, whatever its length.
            byte[] cipher = Ofb(secure.NetworkKey, iv, new byte[] { 0x00 }.Concat(inner).ToArray());
            Log("sends encrypted: " + Link.Hex(inner, inner.Length));
            return new byte[] { 0x98, 0x81 }.Concat(senderNonce).Concat(cipher).Concat(new[] { receiverNonce[0] })
                .Concat(Mac(secure.NetworkKey, iv, 0x81, Id, dest, cipher)).ToArray();
        }
    }
}
