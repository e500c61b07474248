namespace Pridevex.ZWave.Enums
{
    /// <summary>
    /// Network role the controller takes on.
    /// </summary>
    public enum ControllerRoles
    {
        NotInRole,
        SUC,
        SIS,
    }
}
