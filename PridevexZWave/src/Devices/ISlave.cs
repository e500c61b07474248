using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// A slave Z-Wave module on the serial API.
    /// </summary>
    public interface ISlave
    {
        LearnMode SetLearnMode(bool learnMode);

        void SetDefault();
    }
}
