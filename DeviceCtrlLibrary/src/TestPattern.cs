/*
 * Pairs a test pattern's name and number with an image so the pattern can be used as a drop-down
 * item. The drop-down shows it through ToString, which returns the name. Two patterns are equal
 * when both name and value match.
 */
using System.Drawing;

namespace DeviceCtrlLibrary
{
    //Class added to show images in the tests pattern drop down
    public class TestPattern
    {
        Image mImage;
        string mTestPatternName = string.Empty;
        int    mPatternValue = -1;//use (-1) as unknown value

        /// <summary>
        /// The image is stored as given, not copied.
        /// </summary>
        public TestPattern(Image image, string strTestPatternName, int nPatternValue)
        { 
            mTestPatternName = strTestPatternName;
            mImage = image;
            mPatternValue = nPatternValue;
        }

        public int PatternValue
        {
            set { mPatternValue = value; }
            get { return mPatternValue; }
        }

        public Image PatternImage
        {
            set { mImage = value; }
            get { return mImage; }
        }

        public string PatternName
        {
            set { mTestPatternName = value; }
            get { return mTestPatternName; }
        }

        #region public string to be used to add to the drop down items
        /// <summary>
        /// The drop-down displays whatever this returns, so changing PatternName changes the text
        /// shown.
        /// </summary>
        public override string ToString()
        {
            return mTestPatternName;
        }
        #endregion

        #region public methods to override both the 'Equals'  and GetHashCode methods when overriding 'ToString' for a class
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            TestPattern testPattern = obj as TestPattern;
            if (testPattern == null)
                return false;

            return this.mTestPatternName == testPattern.mTestPatternName
                && this.mPatternValue == testPattern.mPatternValue;
        }

        /// <summary>
        /// Only the value is hashed. That is consistent with Equals, since equal patterns share a
        /// value, but patterns with the same value and different names fall into the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return mPatternValue.GetHashCode();
        }
        #endregion
    }
}
