using System;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Lanterex.Drivers.Catalog
{
    #region STATECOLLECTION

    /// <summary>
    ///     Stores the information for the specific states in a device.
    /// </summary>
    [Serializable]
    public class StateCollection : System.Collections.ObjectModel.Collection<State>
    {
        #region Public

        #region Constructors

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public StateCollection()
        {
        }

        #endregion

        #endregion
    }

    #endregion


    #region MLLMODEL

    /// <summary>
    ///     Model information associated with MLL drivers.
    /// </summary>
    [Serializable]
    public class MLLModel : SerialModel
    {
        public MLLModel()
        {
            // Names start empty rather than null so a model built by the default constructor
            // always has string values.
            modelName = "";
            manufactureName = "";
            // Every constructor sets the driver type name to "MLL", so each MLLModel tags itself
            // with its family name whichever overload builds it.
            driverTypeName = "MLL";
        }

        #region Public

        /// <param name="model_Name">Model name</param>
        /// <param name="manufacture_Name">Manufacturer name</param>
        /// <param name="deviceType_Id">device type identifer</param>
        public MLLModel(string model_Name, string manufacture_Name, int deviceType_Id)
            : this()
        {
            // The names overwrite the empty values that the default constructor set first.
            modelName = model_Name;
            manufactureName = manufacture_Name;
            // This repeats the tag that the default constructor already set through this().
            driverTypeName = "MLL";
            deviceTypeId = deviceType_Id;
        }

        /// <param name="model_Id">Model identifier</param>
        /// <param name="model_Name">Model name</param>
        /// <param name="manufacturer_Id">Manufacturer id</param>
        /// <param name="manufacture_Name">Manufacturer name</param>
        /// <param name="deviceType">device type identifier</param>
        /// <param name="deviceType_Name">device type name</param>
        /// <param name="driver_FileName">driver filename</param>
        /// <param name="_Version">version identifier</param>
        public MLLModel(int model_Id, string model_Name, int manufacturer_Id, string manufacture_Name, int deviceType,
                        string deviceType_Name, string driver_FileName, int _Version)
            : this()
        {
            // This overload fills every identifying field in one call. Fields it does not set keep
            // the values the default constructor or SerialModel gave them.
            modelId = model_Id;
            modelName = model_Name;
            manufacturerId = manufacturer_Id;
            manufactureName = manufacture_Name;
            deviceTypeId = deviceType;
            deviceTypeName = deviceType_Name;
            driverFileName = driver_FileName;
            version = _Version;
            driverTypeName = "MLL";
        }

        #endregion
    }

    #endregion


    #region MLLDRIVERDESCRIPTOR

    /// <summary>
    ///     Driver Descriptor associated with serial drivers
    /// </summary>
    [Serializable]
    public class MLLDriverDescriptor : SerialDriverDescriptor
    {
        /// <summary>
        /// The descriptor adds nothing to SerialDriverDescriptor and uses that class's defaults.
        /// </summary>
        public MLLDriverDescriptor()
        {
        }
    }

    #endregion
}
