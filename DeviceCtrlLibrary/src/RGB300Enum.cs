namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Defines all unique enums needed at control level for RGB300
    /// </summary>
    public enum RGB300VideoFormat
    {
        /// <summary>
        /// Numbering starts at 1; zero is not a defined format.
        /// </summary>
        RGB  = 1,
        YUV  = 2,
        Auto = 3
    }
	
	public enum RGB300AspectMode
	{
		/// <summary>
		/// Same values as AspectRatio FILL and FOLLOW.
		/// </summary>
		Fill = 1,
		Follow = 2
	}
}
