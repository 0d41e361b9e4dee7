/*
 * Holds a value range's minimum, maximum, step and unit label as plain settable properties;
 * nothing checks that the minimum is below the maximum or that the step is positive.
 */
using System;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Value range of a State: minimum, maximum, step and unit label.
    /// </summary>
    [Serializable()]
    public class Range
    {
        private float mMinimum;
        private float mMaximum;
        private float mInterval;
        private string mUnitLabel;

        public Range()
        {
            // Only the unit label gets a starting value here; the three float fields start at
            // zero.
            mUnitLabel = "";
        }

        public float Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; }
        }

        public float Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; }
        }

        public float Interval
        {
            get { return mInterval; }
            set { mInterval = value; }
        }

        public string UnitLabel
        {
            get { return mUnitLabel; }
            set { mUnitLabel = value; }
        }
    }
}
