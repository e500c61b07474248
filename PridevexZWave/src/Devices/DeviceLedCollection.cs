using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Devices
{
    /// <summary>
    /// This class represents a collection of IDeviceLed objects.
    /// </summary>
    public class DeviceLedCollection : List<IDeviceLed>
    {
        /// <summary>
        /// Returns the first occurance of a led item by the given type, or null if the specified type could not be found.
        /// </summary>
        /// <param name="type">Led type</param>
        /// <returns>Led object</returns>
        public IDeviceLed GetByType(LedTypes type)
        {
            // A linear scan in list order: when several LEDs share a type, the earliest one wins,
            // and null means none matched.
            IDeviceLed led = null;

            foreach (IDeviceLed l in this)
            {
                if (l.Type == type)
                {
                    led = l;
                    break;
                }
            }

            return led;
        }
    }
}
