using Xunit;

namespace Pridevex.ZWave.Data.Tests
{
    public class CommandClassesTests
    {
        [Fact]
        public void KnownNamesGiveTheSpecificationKeys()
        {
            CommandClasses.CommandClass security = CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_SECURITY);
            Assert.Equal(0x98, security.Key);
            Assert.Equal(0x40, security.FindCommandByName(CommandClasses.CommandTypes.SECURITY_NONCE_GET).Key);
        }

        [Fact]
        public void UnknownNamesGiveNull()
        {
            Assert.Null(CommandClasses.FindByName((CommandClasses.Types)9999));
            Assert.Null(CommandClasses.FindByName(CommandClasses.Types.COMMAND_CLASS_BASIC).FindCommandByName(CommandClasses.CommandTypes.ALARM_GET));
        }
    }
}
