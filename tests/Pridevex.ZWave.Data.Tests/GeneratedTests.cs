using System;
using System.Linq;
using System.Text.RegularExpressions;
using Pridevex.ZWave.ZWaveXml;
using Pridevex.ZWave.ZWaveXml.Generated;
using Xunit;

namespace Pridevex.ZWave.Data.Tests
{
    public class GeneratedTests
    {
        [Fact]
        public void GeneratedClassesCarryTheKeysOfTheData()
        {
            foreach (Type type in typeof(CommandBase).Assembly.GetTypes().Where(t => t.Namespace == typeof(CommandBase).Namespace && t.Name.StartsWith("COMMAND_CLASS_")))
            {
                Application.CommandClass definition = ZWaveDefinition.Default.FindCommandClass(Regex.Replace(type.Name, "_V[0-9]+$", ""));
                Assert.True(definition != null, type.Name);
                Assert.Equal(definition.KeyId, (byte)type.GetField("ID").GetRawConstantValue());
                foreach (Type command in type.GetNestedTypes())
                    Assert.Equal(definition.FindCommand(command.Name).KeyId, (byte)command.GetField("ID").GetRawConstantValue());
            }
        }
    }
}
