using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;

namespace Lanterex.Drivers.Catalog.Globalization
{
    /// <summary>
    /// This is a wrapper of the ResourceManager class which provides the ability to 
    /// work with satellite assemblies.
    /// </summary>  
    public class ResourceManagerEx
    {
        /// <summary>
        /// A ResourceManager object which is associated with the current culture of the respective DLL.
        /// </summary>
        private ResourceManager _CultureResManager;

        /// <summary>
        /// Indicates whether the case of the resource names should be ignored.
        /// </summary>
        public bool IgnoreCase
        {
            get { return this._CultureResManager.IgnoreCase; }
            set { this._CultureResManager.IgnoreCase = value; }
        }

#region Constructors
        /// <summary>
        /// Initializes a new instance of the ResourceManagerEx class that looks up resources
        /// contained in the specified binary .resources file.
        /// </summary>
        /// <param name="baseResName">Name of resource.</param>
        /// <remarks>
        /// This constructor uses the executing assembly.
        /// </remarks>
		/// <example>
		///This example shows how to get the ResourceManager object.
        /// <code>
        ///ResourceManagerEx rm = new ResourceManagerEx(res_name);
		///</code>
		///</example>
		///<exception cref="System.ArgumentException">
		///main assembly does not contain the required resources
		///</exception>
		///<exception cref="System.IO.FileNotFoundException">
        ///cannot find or open file
		///</exception>
        public ResourceManagerEx(string baseResName)
        {
            CreateResManager(baseResName);
        }
#endregion Constructors

        /// <summary>
        /// Initializes the ResourceManager used by this ResourceManagerEx instance to look up resources
        /// contained in the specified binary .resources file.
        /// </summary>
        /// <param name="baseResName">Name of resource.</param>
		/// <example>
		///This example shows how to get the ResourceManager object.
        /// <code>
        ///rm.CreateResManager(res_name);
        ///</code>
		///</example>
		///<exception cref="System.ArgumentException">
		///main assembly does not contain the required resources
		///</exception>
		///<exception cref="System.IO.FileNotFoundException">
        ///cannot find or open file
		///</exception>
        public void CreateResManager(string baseResName)
        {
            string resName;

            string strNamespace = GetNamespaceString();
            // Prefixes the root namespace unless the name already contains it, so both short and
            // full names work.
            if (!baseResName.Contains(strNamespace))
            {
                resName = strNamespace + "." + baseResName;
            }
            else
            {
                resName = baseResName;
            }

            this._CultureResManager = new ResourceManager(resName,
                Assembly.GetExecutingAssembly());
        }

#region Get resource functions
        /// <summary>
        /// Returns the value of the specified string resource.
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <returns>The value of the resource localized for the caller's current culture.</returns>
		/// <example>
		///This example demonstrates GetString method (string).
        /// <code>
        ///string resString = rm.GetString("USER_CUSTOM_CAPTION");
        ///</code>
		///</example>
		///<exception cref="System.Resources.MissingManifestResourceException">
		///The main assembly does not contain the Resources. Usually, this is because of a compiler
        ///or resource-builder error. (If the current culture is the InvariantCulture, the fallback
        ///process did not work properly.) 
		///</exception>		
        public string GetString(string name)
        {
            try
            {
                return this._CultureResManager.GetString(name);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the value of the specified string resource. 
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <param name="ci">An object that represents the culture for 
        /// which the resource is localized.
        ///</param>
        /// <returns>The value of the resource localized for the specified culture.</returns>
		/// <example>
		///This example demonstrates GetString method (string,CultureInfo).
        /// <code>
        ///string resString = rm.GetString("USER_CUSTOM_CAPTION",
        ///                                this._Culture);
        ///</code>
		///</example>		
        public string GetString(string name, CultureInfo ci)
        {
            try
            {
                return this._CultureResManager.GetString(name, ci);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the value of the specified non-string resource.
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <returns>The value of the resource, localized for the caller's current culture settings.
        /// If the lookup for the current culture fails, the invariant culture is used instead.
        ///</returns>
		/// <example>
		///This example demonstrates GetObject method (string).
        /// <code>
        ///Bitmap userIcon = (Bitmap) rm.GetObject("USER_CUSTOM_ICON");
        ///</code>
		///</example>
        public object GetObject(string name)
        {
            try
            {
                // Falls back to the invariant culture if the current culture lookup throws.
                return this._CultureResManager.GetObject(name, CultureInfo.CurrentCulture);
            }
            catch
            {
                return this._CultureResManager.GetObject(name, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns the value of the specified non-string resource.
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <param name="ci">An object that represents the culture for 
        /// which the resource is localized.</param>
        /// <returns>The value of the resource localized for the specified culture.
        ///</returns>		
        public object GetObject(string name, CultureInfo ci)
        {
            try
            {
                return this._CultureResManager.GetObject(name, ci);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an UnmanagedMemoryStream object from a specified resource. 
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <returns>The UnmanagedMemoryStream object representing the resource. If the lookup
        /// for the current culture fails, the invariant culture is used instead.</returns>		
        public UnmanagedMemoryStream GetStream(string name)
        {
            try
            {
                // Falls back to the invariant culture if the current culture lookup throws.
                return this._CultureResManager.GetStream(name, CultureInfo.CurrentCulture);
            }
            catch
            {
                return this._CultureResManager.GetStream(name, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Returns an UnmanagedMemoryStream object from a specified 
        /// resource localized for the specified System.Globalization.CultureInfo.
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <param name="ci">The System.Globalization.CultureInfo object that represents the culture
        /// for which the resource is localized.
        /// </param>
        /// <returns>The System.IO.UnmanagedMemoryStream object representing the resource.</returns>		
        public UnmanagedMemoryStream GetStream(string name, CultureInfo ci)
        {
            try
            {
                return this._CultureResManager.GetStream(name, ci);
            }
            catch
            {
                throw;
            }
        }
#endregion Get resource functions

        /// <summary>
        /// Takes the leading segments of the first manifest resource name that match this type's
        /// namespace (at least the first segment); throws if the assembly
        /// embeds no resources.
        /// </summary>
        public static string GetNamespaceString()
        {
            string[] names = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            string[] tempArrString = names[0].Split('.');
            string[] nsParts = typeof(ResourceManagerEx).Namespace.Split('.');
            int count = 1;
            while (count < tempArrString.Length - 2 && count < nsParts.Length
                && tempArrString[count] == nsParts[count])
            {
                count++;
            }
            return string.Join(".", tempArrString, 0, count);
        }
    }
}
