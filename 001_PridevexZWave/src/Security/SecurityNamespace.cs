namespace Pridevex.ZWave.Security
{
    // Imported by the serial application devices; no core type lives here.
}
