/*
 * Holds a named integer value with a description, and DVS510AspectRatio reuses it unchanged for
 * aspect-ratio entries. Both constructors that take arguments route through Init, and ToString
 * returns the name.
 */
namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Input property
    /// </summary>
    public class InputProperty
    {
        /// <summary>
        /// These stay at -1 and empty strings when the parameterless constructor is used, until
        /// Init or the setters assign them.
        /// </summary>
        private int mValue = -1;
        private string mName = string.Empty;
        private string mDescription = string.Empty;

        /// <summary>
        /// Construstor
        /// </summary>
        public InputProperty()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public InputProperty(string strName, int nValue, string strDes)
        {
            Init(strName, nValue, strDes);
        }

        /// <summary>
        /// Initializer
        /// </summary>
        public void Init(string strName, int Value, string strDes)
        {
            // Init can be called again on an existing instance and overwrites all three fields
            // each time.
            mName = strName;
            mValue = Value;
            mDescription = strDes;
        }

        /// <summary>
        /// Value
        /// </summary>
        public int Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
            }
        }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }

    /// <summary>
    /// DVS510 Aspect Ratio information
    /// </summary>
    public class DVS510AspectRatio : InputProperty
    {
        /// <summary>
        /// The base parameterless constructor runs first, then Init assigns the three values,
        /// giving the same result as the three-argument base constructor.
        /// </summary>
        public DVS510AspectRatio(string strName, int nValue, string strDes)
        {
            Init(strName, nValue, strDes);
        }
    }
}
