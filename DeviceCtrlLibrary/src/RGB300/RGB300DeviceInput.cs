namespace DeviceCtrlLibrary.RGB300
{
    /// <summary>
    /// Adds no members; an RGB300 input behaves exactly as DeviceInput.
    /// </summary>
    public class RGB300DeviceInput : DeviceInput
    {
        #region Constructor

        public RGB300DeviceInput() : base()
        {

        }

        #endregion
    }

    /// <summary>
    /// Adds no members; an RGB300 output behaves exactly as DeviceOutput.
    /// </summary>
    public class RGB300DeviceOutput : DeviceOutput
    {
        #region Constructor

        public RGB300DeviceOutput() : base()
        {

        }

        #endregion
    }
}
