/*
 * Reads and writes mission-plan files in up to three layers: XML text, gzip compression and a
 * SHA-1 prefix. PersToSHAXML runs the plan through an XSLT stylesheet and writes the result as an
 * .xml file. It can then gzip that file to .xmz and prepend a 20-byte SHA-1 digest to form a .sha1
 * file, returning the path of the last file it produced. TransFormSHAXML takes a path in that
 * layout and peels the layers off in reverse order: it checks the digest, decompresses, then
 * parses the XML and reads its domain attribute. Each stage deletes the file it consumed, and any
 * failure deletes its partial output and passes null to the next stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;
using TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms;
using System.Windows.Forms;
using System.Security.Cryptography;
using MissionPlanExport;
using System.Xml;
using System.Xml.Xsl;

namespace MissionPlanExport
{
    public class Utils
    {
        /// <summary>
        /// Returns the parsed plan, or null if the digest check, decompression, read or parse
        /// fails. The domain parameter is cleared on entry, so every failure path leaves it empty.
        /// </summary>
        public static XmlDocument TransFormSHAXML(string path, ref string domain, bool bCompressed, bool bSigned)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named in the
            // document.
            xDoc.XmlResolver = null;
            string inputdata = string.Empty;
            string file = path;
            string sFileName = path;
            domain = string.Empty;
            if (bSigned)
            {
                FileStream sIn = null;
                FileStream sOut = null;
                byte[] inData = null;
                byte[] sha1 = null;
                bool bChecksumOk = false;
                try
                {
                    // Expected layout is a 20-byte SHA-1 digest followed by the payload it was
                    // computed over, as written by PersToSHAXML.
                    sIn = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Inheritable);
                    sha1 = new byte[20];
                    // A file shorter than 20 bytes gives a negative array size, which throws and
                    // ends in the failure branch below.
                    inData = new byte[(int)sIn.Length - 20];
                    sIn.Read(sha1, 0, 20);
                    sIn.Read(inData, 0, inData.Length);
                    SHA1 sha = new SHA1CryptoServiceProvider();
                    byte[] hash = sha.ComputeHash(inData);
                    bool bSha1mismatch = false;
                    // All 20 bytes are compared; a single differing byte marks the file as
                    // corrupt.
                    for (int i = 0; i < 20; i++)
                    {
                        if (sha1[i] != hash[i])
                        {
                            bSha1mismatch = true;
                        }
                    }
                    if (bSha1mismatch == true)
                    {
                        throw new Exception("File corrupt");
                    }
                    // The payload goes to the same path with its last extension removed, for
                    // example "plan.xmz.sha1" becomes "plan.xmz".
                    sFileName = RemoveExtension(path);
                    sOut = new FileStream(sFileName, FileMode.Create, FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                    sOut.Write(inData, 0, inData.Length);
                    bChecksumOk = true;
                }
                catch (Exception err)
                {
                }
                finally
                {
                    if (sIn != null)
                    {
                        sIn.Close();
                    }
                    if (sOut != null)
                    {
                        sOut.Close();
                    }
                }
                // Reached after any exception in the block above, including the digest mismatch.
                // Both the input and any half-written payload file are removed before returning
                // null.
                if (!bChecksumOk)
                {
                    if (sFileName != path)
                    {
                        DeleteFile(sFileName);
                    }
                    DeleteFile(path);
                    return null;
                }
                // Later stages now read the extracted payload instead of the signed file.
                file = sFileName;
            }
            if (bCompressed)
            {
                string temp = file;
                try
                {
                    // Builds the decompressed name from the payload name, for example "plan.xmz"
                    // becomes "plan.xml".
                    temp = RemoveExtension(sFileName) + ".xml";
                    GZipController.GZipFile(CompressionMode.Decompress, sFileName, temp);
                }
                catch (Exception err)
                {
                    DeleteFile(temp);
                    temp = null;                   
                }
                finally
                {
                    // The path passed in is deleted whether or not decompression succeeded.
                    DeleteFile(path);
                }
                // A null here makes the StreamReader constructor below throw, so the method ends
                // by returning null.
                file = temp;
            }
            if (file != null && file.LastIndexOf('.') == -1)
            {
               file.Insert(file.Length - 1, ".xml");
            }
            StreamReader fsPlanIn = null; 
            StreamReader fsPlanOut = null;
            string outputstring = null;

          
            try
            {
               fsPlanIn = new StreamReader(file);
               outputstring = fsPlanIn.ReadToEnd();
               xDoc.LoadXml(outputstring);

                inputdata = xDoc.InnerXml;
                // The domain is read only after a successful parse, so it stays empty when the XML
                // is invalid.
                domain = GetDomainFromXML(xDoc);
            }
            catch (Exception ex)
            {
                xDoc = null;
            }
            finally
            {
                if (fsPlanIn != null)
                {
                    fsPlanIn.Close();
                }
                if (fsPlanOut != null)
                {
                    fsPlanOut.Close();
                }
                // The file that was read is deleted in every case, so parsing leaves only the
                // returned XmlDocument.
                DeleteFile(file);
            }
            return xDoc;
        }

        /// <summary>
        /// Output file names come from defDirpath and planName. The return value is the path of the
        /// last file produced, or null if any stage failed.
        /// </summary>
        public static string PersToSHAXML(XmlDocument plan, string planName, bool compress, bool sign, string defDirpath)
        {
            //PROCESS XML USING XSLT And save to temp directory 

            XmlDocument transForm = new XmlDocument();
            // The stylesheet is read from the assembly resources and compiled again on every call.
            transForm.LoadXml(MissionPlanExportImport.Properties.Resources.MissionTransform);
            XslCompiledTransform transFormer = new XslCompiledTransform();
            transFormer.Load(transForm);

            System.IO.MemoryStream transformedstream = new System.IO.MemoryStream();

            transFormer.Transform(plan, null, transformedstream);

            // The transform leaves the stream at its end, so it must be rewound before it can be
            // read back.
            transformedstream.Position = 0;

            StreamReader sr = new StreamReader(transformedstream);

            string inputdata = sr.ReadToEnd();
            
            //If process turned out successfully save the file to targetfile
            string tempFile = null;
            StreamWriter sw = null;
            
            //Give a temp directory path
            string directorypath = defDirpath;

            try
            {
                // The directory is joined by plain concatenation, so defDirpath must end with a
                // separator: "C:\tmp\" and "Alpha" give "C:\tmp\Alpha.xml".
                tempFile = directorypath + planName + ".xml";

                // UTF-8 is written without a byte-order mark.
                sw = new StreamWriter(tempFile, false, new UTF8Encoding(false));
                sw.Write(inputdata);
            }
            catch (Exception)
            {
                DeleteFile(tempFile);
                // A null path tells the later stages that this one failed.
                tempFile = null;
            }
            finally
            {
            	if (sw != null)
                {
                    sw.Close();
                }

            }

            string tempFileGZipped = tempFile;

            if (compress == true)
            {
                try
                {
                    // Call the GZipFile method with a recognized compression mode and the respecive file names.
                    tempFileGZipped = directorypath + planName + ".xmz";
                    GZipController.GZipFile(CompressionMode.Compress, tempFile, tempFileGZipped);
                }
                catch (Exception)
                {
                    DeleteFile(tempFileGZipped);
                    tempFileGZipped = null;
                }
                finally
                {
                    // The uncompressed .xml is removed once the .xmz exists or has failed.
                    DeleteFile(tempFile);
                }
            }
            //END OF XSLT - XML Processing


            //START SHA1
            string tempFileSig = tempFileGZipped;
            if (sign == true)
            {
                FileStream fsPlanGz = null;
                FileStream fsOut = null;
                byte[] inData = null;
                byte[] SHA1 = null;
                try
                {
                    // Reads the output of the previous stage, which is the .xmz when compressing
                    // and the .xml otherwise.
                    fsPlanGz = new FileStream(tempFileGZipped, FileMode.Open,
                    FileAccess.Read, FileShare.Read | FileShare.Inheritable);

                    //read in compressed file data
                    inData = new byte[fsPlanGz.Length];
                    fsPlanGz.Read(inData, 0, (int)fsPlanGz.Length);

                    //Calculate the SHA (20 byte)
                    SHA1 sha = new SHA1CryptoServiceProvider();
                    SHA1 = sha.ComputeHash(inData);
                    List<byte> SignedFile = new List<byte>();
                    //populate output data
                    SignedFile.AddRange(SHA1);
                    SignedFile.AddRange(inData);

                    //write out data
                    tempFileSig = directorypath + planName + (compress ? ".xmz" : "") + ".sha1";
                    fsOut = new FileStream(tempFileSig, FileMode.Create,
                        FileAccess.Write, FileShare.Read | FileShare.Inheritable);
                    byte[] signFile = SignedFile.ToArray();
                    fsOut.Write(signFile, 0, signFile.Length);
                }
                catch (Exception)
                {
                    DeleteFile(tempFileSig);
                    tempFileSig = null;
                }
                finally
                {
                    if (fsPlanGz != null)
                    {
                        fsPlanGz.Close();
                    }
                    if (fsOut != null)
                    {
                        fsOut.Close();
                    }
                    // The unsigned intermediate file is deleted, leaving only the .sha1 file on
                    // success.
                    DeleteFile(tempFileGZipped);
                }
            }

            return tempFileSig;
        }

        /// <summary>
        /// Cuts at the last '.' anywhere in the path. A path with no dot makes Substring throw, and
        /// null or empty input returns "".
        /// </summary>
        private static string RemoveExtension(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return "";
            else
                return filePath.Substring(0, filePath.LastIndexOf('.'));
        }

        /// <summary>
        /// Returns true only when an existing file was deleted. A null path, a missing file or a
        /// failed delete gives false, and the error is swallowed.
        /// </summary>
        private static bool DeleteFile(string path)
        {
        	bool success = false;

        	try
        	{
        		if ((path != null) && File.Exists(path))
        		{
        			File.Delete(path);
					success = true;
				}
			}
        	catch
        	{
        		success = false;
        	}

        	return success;
        }

        private static string GetDomainFromXML(XmlDocument doc)
        {
            string domain = string.Empty; //Default to unkown
            // Looks for the syrelinInfo child of a root element named missionPlan and takes its
            // domain attribute, which is empty if either node is absent.
            XmlNode SYRELINInfoRoot = doc.SelectSingleNode("missionPlan/syrelinInfo"); //root attribute 
            if (SYRELINInfoRoot != null)
            {
                XmlAttribute xAttr = SYRELINInfoRoot.Attributes["domain"];
                if(xAttr != null)
                {
                    domain =  xAttr.InnerText;
                }
                else
                {
                    domain = string.Empty;
                }
            }

            return domain;
        }
        
    }
}
