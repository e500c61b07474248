// LogViewControl imports this namespace but uses nothing from it; it is declared here so the
// views library compiles without the Z-Wave assemblies.
namespace Pridevex.ZWave.Commands
{
}
