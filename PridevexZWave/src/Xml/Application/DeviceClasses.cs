using System.Collections.Generic;

namespace Pridevex.ZWave.Xml.Application
{
    /// <summary>
    /// A generic device class (gen_dev element) with its specific device classes.
    /// </summary>
    public class GenericDevice
    {
        private readonly List<SpecificDevice> mSpecificDevices = new List<SpecificDevice>();

        public string Name { get; internal set; }
        public byte KeyId { get; internal set; }

        public List<SpecificDevice> SpecificDevices
        {
            get { return mSpecificDevices; }
        }
    }

    /// <summary>
    /// A specific device class (spec_dev element) of a generic device class.
    /// </summary>
    public class SpecificDevice
    {
        public string Name { get; internal set; }
        public byte KeyId { get; internal set; }
        public GenericDevice Parent { get; internal set; }
    }
}
