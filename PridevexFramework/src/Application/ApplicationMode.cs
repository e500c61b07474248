namespace Pridevex.Framework.Application
{
    /// <summary>How a program built on the framework runs: with its windows, or headless.</summary>
    public enum ApplicationMode
    {
        Gui,
        Server
    }
}
