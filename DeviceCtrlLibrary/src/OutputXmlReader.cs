/*
 * Builds the list of display resolutions and their refresh rates from Output.xml beside the
 * executable. An outer XmlTextReader looks for the first Resolutions element, a subtree reader
 * walks everything inside it, and a further subtree reader gathers the Rate elements under each
 * RefreshRates. Values from Resolution and DefaultRate elements build up in one pending
 * OutputResolution, which is added to the result and replaced each time a RefreshRates element is
 * finished. Absent attributes and numbers that fail to parse are skipped without raising, while
 * malformed XML throws and ends reading early.
 */
using System;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Keeps no fields, so every call to LoadOutputXmlFile starts from an empty list and one
    /// instance can be reused.
    /// </summary>
    public class OutputXmlReader
    {
        #region Constructor

        public OutputXmlReader( String partNum )
        {
        }

        #endregion 

        #region OutputXmlFile

        /// <summary>
        /// Reads Output.xml from the application folder into a list of OutputResolution, each
        /// carrying its refresh rates. A missing file gives an empty list. On an error, the
        /// resolutions added so far are returned.
        /// </summary>
        public ArrayList LoadOutputXmlFile( String partNum )
        {
            // Entries are OutputResolution objects held as object, so callers must cast them;
            // their order follows the order of RefreshRates elements in the file.
            ArrayList arOutputResolutionList = new ArrayList();
            // Declared before the try block and left null when the file does not exist.
            XmlTextReader objXmlReader = null;

            try
            {
                // StartupPath is the folder of the executable that started the application, not
                // the current working directory, so Output.xml must sit next to the program.
                String strExePath = Application.StartupPath;
                String strConfigPath = Path.Combine( strExePath, "Output.xml" );

                if( File.Exists( strConfigPath ) )
                {
                    objXmlReader = new XmlTextReader( strConfigPath );
                    // No external DTDs or entities are fetched while reading.
                    objXmlReader.XmlResolver = null;
                    // Whitespace nodes are skipped, so only markup reaches the loops below.
                    objXmlReader.WhitespaceHandling = WhitespaceHandling.None;
                    // MoveToContent skips the XML declaration, comments and processing
                    // instructions and stops on the root element. The first Read in the loop then
                    // moves past that root, so a root element named Resolutions is never matched;
                    // Resolutions has to sit below the root.
                    objXmlReader.MoveToContent();
                    bool blFoundRR = false;

                    // oResolution and rrList gather values across sibling elements. A resolution
                    // is added only when its RefreshRates element is reached, so Resolution and
                    // DefaultRate must come before RefreshRates in each group.
                    OutputResolution oResolution = new OutputResolution();

                    // Collects the Rate entries for the pending resolution and is replaced after
                    // each commit, so every resolution keeps its own list.
                    ArrayList rrList = new ArrayList();

                    // Read visits every node in document order at all depths, so a Resolutions
                    // element is found wherever it is nested.
                    while( objXmlReader.Read() )
                    {
                        // IsStartElement also returns true for self-closing elements, and it first
                        // skips comments and processing instructions.
                        if( objXmlReader.IsStartElement() )
                        {
                            // Name is the qualified name and the comparison is case-sensitive, so
                            // a prefixed name or "resolutions" is not matched.
                            if( objXmlReader.Name == "Resolutions" )
                            {                                
                                // Limits reading to the Resolutions element. The name checks below
                                // match at any depth inside it.
                                XmlReader objResList = objXmlReader.ReadSubtree();

                                // The first Read lands on the Resolutions element itself. Its name
                                // matches none of the branches below, so it is passed over.
                                while( objResList.Read() )
                                {
                                    // End tags and other non-start nodes carry no attributes to
                                    // read.
                                    if( !objResList.IsStartElement() )
                                    {
                                        continue;
                                    }

                                    // A self-closing Resolution element counts as a start element,
                                    // so attributes written as Resolution with a closing slash are
                                    // read the same way.
                                    if ( objResList.Name == "Resolution")
                                    {
                                        // Attributes that are absent or fail to parse leave the
                                        // earlier value in place. That value may be carried over
                                        // from a Resolution that never reached a RefreshRates
                                        // element.
                                        if (objResList.GetAttribute("CmdId") != null)
                                        {
                                            // Int32.TryParse uses the current culture and allows
                                            // surrounding whitespace and a sign. For example, "7"
                                            // gives 7, while "7.0" or "0x07" fails and keeps the
                                            // earlier id.
                                            String strId = objResList.GetAttribute("CmdId");
                                            int nId;
                                            if (Int32.TryParse(strId, out nId))
                                            {
                                                oResolution.ResolutionId = nId;
                                            }
                                        }
                                        if (objResList.GetAttribute("Label") != null)
                                        {
                                            // The label is taken verbatim, and an empty string
                                            // replaces an earlier label.
                                            oResolution.ResolutionLabel = objResList.GetAttribute("Label");
                                        }
                                        if (objResList.GetAttribute("Width") != null)
                                        {
                                            String strWidth = objResList.GetAttribute("Width");
                                            int nWidth;
                                            if (Int32.TryParse(strWidth, out nWidth))
                                            {
                                                // No range check is made, so zero or negative widths
                                                // and heights are stored as given.
                                                oResolution.Width = nWidth;
                                            }
                                        }
                                        if (objResList.GetAttribute("Height") != null)
                                        {
                                            String strHeight = objResList.GetAttribute("Height");
                                            int nHeight;
                                            if (Int32.TryParse(strHeight, out nHeight))
                                            {
                                                oResolution.Height = nHeight;
                                            }
                                        }
                                        if (objResList.GetAttribute("HWVer") != null)
                                        {
                                            String strHWVersion = objResList.GetAttribute("HWVer");
                                            double nHWVersion;
                                            // Parsed with the invariant culture, so the decimal
                                            // separator is always a dot.
                                            if (double.TryParse(strHWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nHWVersion))
                                            {
                                                oResolution.HWVersion = nHWVersion;
                                            }
                                        }
                                        if (objResList.GetAttribute("FWVer") != null)
                                        {
                                            String strFWVersion = objResList.GetAttribute("FWVer");
                                            double nFWVersion;
                                            // Versions are kept as doubles, so "2.10" and "2.1"
                                            // both become 2.1 and compare equal. A value written
                                            // with a comma, such as "2,1", fails to parse.
                                            if (double.TryParse(strFWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nFWVersion))
                                            {
                                                oResolution.FWVersion = nFWVersion;
                                            }
                                        }
                                    }
                                    else if ( objResList.Name == "DefaultRate" )
                                    {
                                        // Each DefaultRate replaces the previous one, so the last
                                        // one before RefreshRates wins.
                                        OutputRefreshRate oRefreshRate = new OutputRefreshRate();
                                        // Attributes absent here leave whatever values a new
                                        // OutputRefreshRate starts with. Nothing carries over from
                                        // an earlier DefaultRate.
                                        if (objResList.GetAttribute("CmdId") != null)
                                        {
                                            String strId = objResList.GetAttribute("CmdId");
                                            int nId;
                                            if (Int32.TryParse(strId, out nId))
                                            {
                                                oRefreshRate.RefreshRateId = nId;
                                            }
                                        }
                                        if (objResList.GetAttribute("Label") != null)
                                        {
                                            oRefreshRate.RefreshRateLabel = objResList.GetAttribute("Label");
                                        }
                                        if (objResList.GetAttribute("HWVer") != null)
                                        {
                                            String strHWVersion = objResList.GetAttribute("HWVer");
                                            double nHWVersion;
                                            if (double.TryParse(strHWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nHWVersion))
                                            {
                                                oRefreshRate.HWVersion = nHWVersion;
                                            }
                                        }
                                        if (objResList.GetAttribute("FWVer") != null)
                                        {
                                            String strFWVersion = objResList.GetAttribute("FWVer");
                                            double nFWVersion;
                                            if (double.TryParse(strFWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nFWVersion))
                                            {
                                                oRefreshRate.FWVersion = nFWVersion;
                                            }
                                        }

                                        // If a DefaultRate comes after a RefreshRates element, it
                                        // attaches to the next resolution, because the previous
                                        // one has already been committed.
                                        oResolution.DefaultRefreshRate = oRefreshRate;
                                    }
                                    else if (objResList.Name == "RefreshRates")
                                    {
                                        // Closing this reader afterwards leaves objResList on the
                                        // RefreshRates end tag, so scanning resumes with the next
                                        // sibling.
                                        XmlReader objRRList = objResList.ReadSubtree();

                                        // The subtree reader visits all descendants, so a Rate
                                        // element nested deeper inside RefreshRates is collected
                                        // as well.
                                        while ( objRRList.Read() )
                                        {
                                            // Only Rate elements count; other children of
                                            // RefreshRates are passed over.
                                            if ( objRRList.IsStartElement() && objRRList.Name == "Rate" )
                                            {                                        
                                                // A new object is made for each Rate, so list
                                                // entries never share fields.
                                                OutputRefreshRate refreshRate = new OutputRefreshRate();
                                                if (objRRList.GetAttribute("CmdId") != null)
                                                {
                                                    String strId = objRRList.GetAttribute("CmdId");
                                                    int nId;
                                                    if (Int32.TryParse(strId, out nId))
                                                    {
                                                        refreshRate.RefreshRateId = nId;
                                                    }
                                                }
                                                if (objRRList.GetAttribute("Label") != null)
                                                {
                                                    refreshRate.RefreshRateLabel = objRRList.GetAttribute("Label");
                                                }
                                                if (objRRList.GetAttribute("HWVer") != null)
                                                {
                                                    String strHWVersion = objRRList.GetAttribute("HWVer");
                                                    double nHWVersion;
                                                    if (double.TryParse(strHWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nHWVersion))
                                                    {
                                                        refreshRate.HWVersion = nHWVersion;
                                                    }
                                                }
                                                if (objRRList.GetAttribute("FWVer") != null)
                                                {
                                                    String strFWVersion = objRRList.GetAttribute("FWVer");
                                                    double nFWVersion;
                                                    if (double.TryParse(strFWVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out nFWVersion))
                                                    {
                                                        refreshRate.FWVersion = nFWVersion;
                                                    }
                                                }

                                                // A RefreshRates element with no Rate children still
                                                // commits its resolution, with an empty list.
                                                rrList.Add(refreshRate);                                                
                                            } 
                                        }

                                        // The list is stored as is. The fresh objects created
                                        // below keep later groups from writing into it.
                                        oResolution.RefreshRateList = rrList;

                                        // The resolution is committed even when no Resolution
                                        // element came before it, carrying only the values its
                                        // fields start with.
                                        arOutputResolutionList.Add( oResolution );

                                        rrList = new ArrayList();
                                        oResolution = new OutputResolution();

                                        // Closing the inner reader does not close objResList, so
                                        // the walk over the rest of Resolutions continues.
                                        objRRList.Close();
                                    }
                                }
                                // A pending resolution with no RefreshRates after it is dropped
                                // here and never added to the list. Closing the subtree reader
                                // moves objXmlReader to the Resolutions end tag.
                                objResList.Close();

                                // Only the first Resolutions element in the file is read.
                                break; // break the Resolution search
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is only written to the console, so the caller cannot tell a partial
                // list from a complete one.
                Console.WriteLine(ex.Message);
            }   

            // The same return is reached on success, when the file is missing and after an
            // exception, so an empty list can mean any of these.
            return arOutputResolutionList;
        }

        #endregion  
    }
}
