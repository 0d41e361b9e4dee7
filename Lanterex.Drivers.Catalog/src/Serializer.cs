/*
 * Converts catalog objects to and from XML with XmlSerializer, writing without an XML declaration.
 * Reads and writes of the subscription file and of the bad driver list are serialized across
 * processes by two named mutexes, one per file kind, and each such method releases its mutex only
 * when its wait succeeded. Those methods swallow errors, so writes give no sign of failure and
 * reads return null, while the MLLDriver deserializers let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    public class Serializer
    {
        /// <summary>
        /// Name of the system mutex shared by every process that reads or writes the subscription
        /// file through this class.
        /// </summary>
        private String mutexSubscriptionName = "mutexSubscriptionxml";
        /// <summary>
        /// Used as the mutex name for the bad driver list; the file path is passed to each method
        /// separately.
        /// </summary>
        private String badDriverListName = "driver_catalog_baddriverlist.xml";

        public Serializer(){}

        /// <summary>
        /// Serialize an MLL Driver
        /// without an XML declaration.
        /// </summary>
        public void Serialize(MLLDriver driver)
        {
            List<XmlDocument> parsableDoc = new List<XmlDocument>();

            try
            {
                //Namespace no longer necessary
                XmlSerializer Serializer2 = new XmlSerializer(typeof(MLLDriver));

                // Writing XML Settings for no namespace on Root XML node
                XmlWriterSettings Documentsettings = new XmlWriterSettings();
                // The output starts directly at the root element.
                Documentsettings.OmitXmlDeclaration = true;

                // Create a StringWriter.
                StringWriter sw = new StringWriter();

                //Serialize to the XML Document with the settings from above
                using (XmlWriter Documentwriter = XmlWriter.Create(sw, Documentsettings))
                {
                    Serializer2.Serialize(Documentwriter, driver);
                }
                XmlDocument d = new XmlDocument();
                String xmlString = sw.ToString();
                // Round-trips the string through XmlDocument, so malformed output throws here and
                // is caught below.
                d.LoadXml(xmlString);
                parsableDoc.Add(d);
            }
            catch (Exception e)
            {
                // Any failure is only written to the console; the caller gets no result or
                // exception.
                System.Console.WriteLine(e);
            }
        }

        public void Serialize (subscription_manufacturers sub_mfg, String fileName)
        {

            XmlDocument d = new XmlDocument();

            try
            {
                //Namespace no longer necessary
                XmlSerializer Serializer2 = new XmlSerializer(typeof(subscription_manufacturers));

                // Writing XML Settings for no namespace on Root XML node
                XmlWriterSettings Documentsettings = new XmlWriterSettings();
                Documentsettings.OmitXmlDeclaration = true;

                // Create a StringWriter.
                StringWriter sw = new StringWriter();

                //Serialize to the XML Document with the settings from above
                using (XmlWriter Documentwriter = XmlWriter.Create(sw, Documentsettings))
                {
                    Serializer2.Serialize(Documentwriter, sub_mfg);
                }
                d = new XmlDocument();
                String xmlString = sw.ToString();
                d.LoadXml(xmlString);

                Mutex mutex = null;

                try
                {
                    // OpenExisting throws WaitHandleCannotBeOpenedException when no mutex of this
                    // name exists yet; the constructor then creates it, or attaches to one another
                    // process created in between, without taking ownership.
                    mutex = Mutex.OpenExisting(mutexSubscriptionName);
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    mutex = new Mutex(false,mutexSubscriptionName);
                }
                
                if (mutex == null)
                   return;

                // The returned flag records whether this thread now owns the mutex; ReleaseMutex
                // on an unowned mutex throws, hence the check in finally.
                bool waitOk = Utility.WaitForMutex(mutex);
                try
                {
                    // Save errors are discarded, so a failed write gives the caller no sign.
                    d.Save(fileName);
                }
                catch (Exception ){ }
                finally
                {
                    if (waitOk)
                        mutex.ReleaseMutex();
                }

            }
            catch (Exception) { }

        }

        public void Serialize(ls_drvrs drvs, String fileName)
        {

            XmlDocument d = new XmlDocument();

            try
            {
                //Namespace no longer necessary
                XmlSerializer Serializer2 = new XmlSerializer(typeof(ls_drvrs));

                // Writing XML Settings for no namespace on Root XML node
                XmlWriterSettings Documentsettings = new XmlWriterSettings();
                Documentsettings.OmitXmlDeclaration = true;

                // Create a StringWriter.
                StringWriter sw = new StringWriter();

                //Serialize to the XML Document with the settings from above
                using (XmlWriter Documentwriter = XmlWriter.Create(sw, Documentsettings))
                {
                    Serializer2.Serialize(Documentwriter, drvs);
                }
                d = new XmlDocument();
                String xmlString = sw.ToString();
                d.LoadXml(xmlString);

                Mutex mutex = null;

                try
                {
                    // Bad driver list writes lock on badDriverListName, the same mutex its reader
                    // uses, not the subscription mutex.
                    mutex = Mutex.OpenExisting(badDriverListName);
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    mutex = new Mutex(false, badDriverListName);
                }

                if (mutex == null)
                    return;

                bool waitOk = Utility.WaitForMutex(mutex);
                try
                {
                    d.Save(fileName);
                }
                catch (Exception ) { }
                finally
                {
                    if (waitOk)
                        mutex.ReleaseMutex();
                }

            }
            catch (Exception) { }

        }


        /// <summary>
        /// Deserializes an MLL Driver Object from a file
        /// </summary>
        /// <returns></returns>
        public MLLDriver Deserialize(String filename)
        {
            XmlSerializer Serializer2 = new XmlSerializer(typeof(MLLDriver));
            // FileMode.Open throws if the file is missing; this path takes no mutex and passes
            // exceptions to the caller.
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                XmlTextReader reader = new XmlTextReader(fs);
                // A null XmlResolver stops the reader from fetching external resources such as
                // DTDs.
                reader.XmlResolver = null;
                MLLDriver drvr = null;

                drvr = (MLLDriver)Serializer2.Deserialize(reader);

                return drvr;
            }
        }

        public ls_drvrs DeserializeBadDriverListObject(String filename)
        {
            ls_drvrs retObj = new ls_drvrs();
            Mutex mutex = null;
            bool waitOk = false;

            try
            {
                mutex = Mutex.OpenExisting(badDriverListName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                mutex = new Mutex(false, badDriverListName);
            }

            if (mutex == null)
                return null;

            try
            {

                // The wait sits inside the try, so anything thrown while waiting, opening or
                // deserializing returns null after releasing an owned mutex.
                waitOk = Utility.WaitForMutex(mutex);
                XmlSerializer Serializer2 = new XmlSerializer(typeof(ls_drvrs));
                using (XmlReader reader = XmlReader.Create(filename))
                {
                    retObj = (ls_drvrs)Serializer2.Deserialize(reader);
                }

                // Released before returning on success; the catch below does the same on failure.
                if (waitOk)
                    mutex.ReleaseMutex();

                return retObj;

            }
            catch (Exception ) 
            {
                if (waitOk)
                    mutex.ReleaseMutex();

                return null; 
            }
        }


        public subscription_manufacturers DeserializeSubscription_manufacturers(String filename)
        {
            // The fresh object is replaced by the deserialized one; the failure path returns null
            // instead of it.
            subscription_manufacturers retObj = new subscription_manufacturers();

            Mutex mutex = null;
            bool waitOk = false;

            try
            {
                mutex = Mutex.OpenExisting(mutexSubscriptionName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                mutex = new Mutex(false,mutexSubscriptionName);
            }
            
            if (mutex == null)
               return null;

            try
            {

                // Same locking as the bad driver list reader but under the subscription mutex, so
                // it excludes concurrent subscription writes through Serialize.
                waitOk = Utility.WaitForMutex(mutex);
                XmlSerializer Serializer2 = new XmlSerializer(typeof(subscription_manufacturers));
                using (XmlReader reader = XmlReader.Create(filename))
                {
                    retObj = (subscription_manufacturers)Serializer2.Deserialize(reader);
                }

                if (waitOk)
                    mutex.ReleaseMutex();

                return retObj;

            }
            catch (Exception) 
            {
                if (waitOk)
                    mutex.ReleaseMutex();

                return null; 
            }
        }

        /// <summary>
        /// The caller owns the reader; its settings decide whether external resources are resolved,
        /// and it is not closed here.
        /// </summary>
        public MLLDriver Deserialize(XmlReader reader )
        {
            XmlSerializer Serializer2 = new XmlSerializer(typeof(MLLDriver));

        
            MLLDriver drvr = null;

            drvr = (MLLDriver)Serializer2.Deserialize(reader);

            return drvr;
        }



        /// <summary>
        /// Deserializes an MLL Driver Object from a stream
        /// </summary>
        /// <returns></returns>
        public MLLDriver Deserialize(Stream stream)
        {
            XmlSerializer Serializer2 = new XmlSerializer(typeof(MLLDriver));

            // The stream is neither closed nor rewound; reading starts at its current position.
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            MLLDriver drvr = null;

            drvr = (MLLDriver)Serializer2.Deserialize(reader);

            return drvr;
        }
    }
}
