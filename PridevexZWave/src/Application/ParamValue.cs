using System.Collections.Generic;

namespace Pridevex.ZWave.Application
{
    /// <summary>
    /// The value of one parameter of a command: its bytes, or for a variant group the values of its
    /// inner parameters.
    /// </summary>
    public class ParamValue
    {
        private readonly Param mParamDefinition;

        public ParamValue(Param paramDefinition)
        {
            mParamDefinition = paramDefinition;
            ByteValueList = new List<byte>();
        }

        public Param ParamDefinition
        {
            get { return mParamDefinition; }
        }

        public List<byte> ByteValueList { get; set; }

        public List<ParamValue> ParamValues { get; set; }

        /// <summary>
        /// A value for the definition with its fixed width zero-filled: one item of Bits/8 bytes, or
        /// Size items for a fixed list. Lists sized by another parameter start empty.
        /// </summary>
        public static ParamValue CreateParamValue(Param param)
        {
            ParamValue value = new ParamValue(param);
            if (param.Param1 == null && param.SizeReference == null)
            {
                int count = (param.Bits / 8) * (param.Size > 0 ? param.Size : 1);
                if (param.Type == zwParamType.ASCII)
                    count = 0;
                for (int i = 0; i < count; i++)
                    value.ByteValueList.Add(0);
            }
            return value;
        }

        public override string ToString()
        {
            return mParamDefinition.Name;
        }
    }

    /// <summary>
    /// A decoded command: its definition and the values of its parameters.
    /// </summary>
    public class CommandValue
    {
        public Command CommandDefinition { get; set; }
        public List<ParamValue> ParamValues { get; set; }
    }

    /// <summary>
    /// One command class value of a parsed application object: the decoded command and Data, the
    /// bytes after the class and command keys.
    /// </summary>
    public class CommandClassValue
    {
        public CommandClass CommandClassDefinition { get; set; }
        public CommandValue CommandValue { get; set; }
        public byte[] Data { get; set; }
    }
}
