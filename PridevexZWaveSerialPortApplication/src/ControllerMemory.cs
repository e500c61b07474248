/*
 * Reads and writes the Z-Wave module's application memory for Controller through serial API
 * requests, one byte or one buffer at a time. The byte calls send one request each and check the
 * first byte of the answer. The buffer calls split the range into pieces of at most MaxChunk bytes
 * and move the address on by each piece. They stop with an exception at the first short or refused
 * answer, and pieces already written are not undone.
 */
using System;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.Exceptions;

namespace Pridevex.ZWave.SerialPortApplication.Devices
{
    public partial class Controller
    {
        /// <summary>
        /// The module's application memory through MEMORY_GET_BYTE/PUT_BYTE/GET_BUFFER/PUT_BUFFER.
        /// </summary>
        private class ControllerMemory : IControllerMemory
        {
            // Longer buffers go in pieces so every frame stays well below the 255-byte limit.
            private const int MaxChunk = 64;
            /// <summary>
            /// The owning controller, whose request methods and session layer carry every memory
            /// frame.
            /// </summary>
            private readonly Controller mController;

            public ControllerMemory(Controller controller)
            {
                mController = controller;
            }

            public byte GetByte(uint offset)
            {
                // The address goes as two bytes, high byte first: offset 0x01A3 sends 0x01, 0xA3.
                // The casts drop any bits above 16.
                byte[] answer = mController.Request((byte)CommandTypes.CmdMemoryGetByte, new byte[] { (byte)(offset >> 8), (byte)offset });
                // An empty answer has no byte to return, so it counts as a malformed response.
                if (answer.Length < 1)
                {
                    throw new InvalidResponseSerialApiException();
                }
                return answer[0];
            }

            public void PutByte(uint offset, byte value)
            {
                byte[] answer = mController.Request((byte)CommandTypes.CmdMemoryPutByte, new byte[] { (byte)(offset >> 8), (byte)offset, value });
                // A zero first byte, or no byte at all, means the module did not take the write.
                if (answer.Length < 1 || answer[0] == 0)
                {
                    throw new ApplicationLayerException(string.Format("Memory write at 0x{0:X4} refused", offset));
                }
            }

            public byte[] GetBuffer(uint offset, byte length)
            {
                // length is a byte, so at most 255 bytes are read; a length of 0 returns an empty
                // array without sending any request.
                byte[] buffer = new byte[length];
                for (int done = 0; done < length; )
                {
                    // A length of 200 reads pieces of 64, 64, 64 and 8 bytes at offset, offset+64,
                    // offset+128 and offset+192.
                    int count = Math.Min(MaxChunk, length - done);
                    uint address = (uint)(offset + done);
                    byte[] answer = mController.Request((byte)CommandTypes.CmdMemoryGetBuffer, new byte[] { (byte)(address >> 8), (byte)address, (byte)count });
                    // Each piece is copied from the first count bytes of the answer, so an answer
                    // shorter than that ends the whole read.
                    if (answer.Length < count)
                    {
                        throw new InvalidResponseSerialApiException();
                    }
                    Array.Copy(answer, 0, buffer, done, count);
                    done += count;
                }
                return buffer;
            }

            public void PutBuffer(uint offset, byte[] buffer, uint length)
            {
                for (uint done = 0; done < length; )
                {
                    // A length of 150 at 0x0100 writes 64 bytes at 0x0100, 64 at 0x0140 and 22 at
                    // 0x0180.
                    uint count = Math.Min(MaxChunk, length - done);
                    uint address = offset + done;
                    // The parameters are the address (high, low), the piece length (high, low),
                    // the data, then one sequence byte, which is why the frame is five bytes
                    // longer than the data.
                    byte[] param = new byte[count + 5];
                    param[0] = (byte)(address >> 8);
                    param[1] = (byte)address;
                    param[2] = (byte)(count >> 8);
                    param[3] = (byte)count;
                    Array.Copy(buffer, done, param, 4, count);
                    param[param.Length - 1] = mController.SessionLayer.SequenceNumber;
                    // The callback handler accepts any callback frame, and the wait uses the
                    // session layer's own response timeout.
                    byte[] response = mController.mSerialSessionLayer.ExecuteRequest((byte)CommandTypes.CmdMemoryPutBuffer, param, true,
                        delegate(byte[] callback) { return true; }, mController.mSerialSessionLayer.ResponseTimeoutMs);
                    // A missing, empty or zero response fails this piece.
                    if (response == null || response.Length == 0 || response[0] == 0)
                    {
                        throw new ApplicationLayerException(string.Format("Memory write at 0x{0:X4} refused", address));
                    }
                    done += count;
                }
            }
        }
    }
}
