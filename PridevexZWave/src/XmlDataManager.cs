using System;
using System.Collections.Generic;
using Pridevex.Framework;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Xml.Application;
using Pridevex.ZWave.ZWaveXml;

namespace Pridevex.ZWave
{
    /// <summary>
    /// Names, keys and decoded text of Z-Wave commands and device classes, read from the Z-Wave
    /// definitions (the shipped data unless <see cref="ZWaveDefinition"/> is set, e.g. from a custom
    /// file through <see cref="DefinitionConverter"/>).
    /// </summary>
    public class XmlDataManager
    {
        private ZWaveDefinition mZWaveDefinition = ZWaveXml.ZWaveDefinition.Default;

        public ZWaveDefinition ZWaveDefinition
        {
            get { return mZWaveDefinition; }
            set { mZWaveDefinition = value; }
        }

        public GenericDevice FindGenericDevice(string name)
        {
            return mZWaveDefinition.GenericDevices.Find(g => g.Name == name);
        }

        /// <summary>
        /// The specific device class of that name within the generic one; null when either is unknown.
        /// </summary>
        public SpecificDevice FindSpecificDevice(GenericDevice genericDevice, string name)
        {
            return genericDevice == null ? null : genericDevice.SpecificDevices.Find(s => s.Name == name);
        }

        /// <summary>
        /// The key of the named command class; throws ArgumentException for a name the definitions lack.
        /// </summary>
        public byte GetCommandClassKey(string commandClassName)
        {
            return GetCommandClass(commandClassName).KeyId;
        }

        /// <summary>
        /// The command frame {class key, command key, payload...} of the named command; a null
        /// payload gives the two keys only.
        /// </summary>
        public byte[] FillCommand(string commandClassName, string commandName, byte[] payload)
        {
            CommandClass commandClass = GetCommandClass(commandClassName);
            Command command = commandClass.FindCommand(commandName);
            if (command == null)
                throw new ArgumentException(string.Format("{0} has no command {1}", commandClassName, commandName), "commandName");
            return FrameGenerator.FillCmd(payload, commandClass.KeyId, command.KeyId);
        }

        /// <summary>
        /// Log text of a whole command frame {class key, command key, payload...}.
        /// </summary>
        public string ToString(byte[] command)
        {
            if (command == null || command.Length == 0)
                return string.Empty;
            if (command.Length == 1)
                return ToString(command[0], null, null);
            byte[] payload = new byte[command.Length - 2];
            Array.Copy(command, 2, payload, 0, payload.Length);
            return ToString(command[0], command[1], payload);
        }

        /// <summary>
        /// Log text of a command: class and command names, the payload in hex and its decoded
        /// parameters, e.g. "COMMAND_CLASS_BASIC BASIC_SET [FF] (value: FF)". Unknown keys are shown in hex.
        /// </summary>
        public string ToString(byte commandClassKey, byte commandKey, byte[] payload)
        {
            return ToString(commandClassKey, (byte?)commandKey, payload);
        }

        private string ToString(byte commandClassKey, byte? commandKey, byte[] payload)
        {
            CommandClass commandClass = mZWaveDefinition.FindCommandClass(commandClassKey);
            Command command = commandClass != null && commandKey.HasValue ? commandClass.FindCommand(commandKey.Value) : null;

            string text = commandClass != null ? commandClass.Name : "0x" + Tools.GetHex(commandClassKey);
            if (commandKey.HasValue)
                text += " " + (command != null ? command.Name : "0x" + Tools.GetHex(commandKey.Value));
            if (payload != null && payload.Length > 0)
                text += " [" + Tools.GetHex(payload) + "]";
            if (command != null && command.Params.Count > 0 && payload != null)
            {
                List<string> lines = new List<string>();
                foreach (ParameterValue value in Decode(command, payload).ParametersValues)
                    lines.AddRange(value.ToStringArray());
                if (lines.Count > 0)
                    text += " (" + string.Join(", ", lines) + ")";
            }
            return text;
        }

        /// <summary>
        /// Decodes an application object {class key, command key, payload...} against the
        /// definitions. A known command gives one value with its parameter values and Data (the
        /// payload); an unknown or too short object gives none.
        /// </summary>
        public void ParseApplicationObject(byte[] applicationObject, out CommandClassValue[] commandClassValues)
        {
            List<CommandClassValue> values = new List<CommandClassValue>();
            if (applicationObject != null && applicationObject.Length >= 2)
            {
                CommandClass commandClass = mZWaveDefinition.FindCommandClass(applicationObject[0]);
                Command command = commandClass == null ? null : commandClass.FindCommand(applicationObject[1]);
                if (command != null)
                {
                    byte[] payload = new byte[applicationObject.Length - 2];
                    Array.Copy(applicationObject, 2, payload, 0, payload.Length);
                    values.Add(new CommandClassValue
                    {
                        CommandClassDefinition = commandClass,
                        CommandValue = new CommandValue { CommandDefinition = command, ParamValues = ToParamValues(Decode(command, payload).ParametersValues) },
                        Data = payload
                    });
                }
            }
            commandClassValues = values.ToArray();
        }

        private CommandClass GetCommandClass(string commandClassName)
        {
            CommandClass commandClass = mZWaveDefinition.FindCommandClass(commandClassName);
            if (commandClass == null)
                throw new ArgumentException("Unknown command class " + commandClassName, "commandClassName");
            return commandClass;
        }

        private static PayloadValues Decode(Command command, byte[] payload)
        {
            return new PayloadValues(new CommandClasses.CommandClass(command.Parent), new CommandClasses.Command(command), payload);
        }

        private static List<ParamValue> ToParamValues(List<ParameterValue> parameterValues)
        {
            List<ParamValue> result = new List<ParamValue>();
            foreach (ParameterValue parameterValue in parameterValues)
            {
                Param definition = parameterValue.ParameterDefinition is CommandClasses.Command.VariantGroup
                    ? ((CommandClasses.Command.VariantGroup)parameterValue.ParameterDefinition).Definition
                    : ((CommandClasses.Command.ParameterBase)parameterValue.ParameterDefinition).Definition;
                ParamValue value = new ParamValue(definition);
                if (parameterValue.HasValidValue)
                    value.ByteValueList.AddRange(parameterValue.Value);
                if (definition.Param1 != null)
                    value.ParamValues = ToParamValues(parameterValue.InnerParameterValues);
                result.Add(value);
            }
            return result;
        }
    }
}
