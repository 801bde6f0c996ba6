/*
 * Exception types that GZipController.GZipFile throws for the utility's failure exit codes. Each
 * constructor looks up its message in GZipController.ResourceManager under a key equal to its
 * class name, so renaming a class means renaming its resource entry. The file-related types derive
 * from FileException, which carries the path of the source or destination file involved.
 */
using System;
using System.Resources;
using System.IO;

namespace TorteMex.TALMENEX.SYRELIN.XG100P.RadioComms
{
    /// <summary>
    /// Summary description for BadNumberOfArgumentsException.
    /// </summary>
    public class BadNumberOfArgumentsException : Exception
    {
        /// <summary>
        /// Takes no path because this failure concerns the command line, not a particular file.
        /// </summary>
        public BadNumberOfArgumentsException() :
            base(GZipController.ResourceManager.GetString("BadNumberOfArgumentsException")) { }
    }

    /// <summary>
    /// Summary description for FileException.
    /// </summary>
    public class FileException : Exception
    {
        /// <summary>
        /// Stored as given; GZipController passes the same string it put on the utility's command
        /// line.
        /// </summary>
        private string m_filePath;

        public FileException(string message, string filePath) :
            base(message)
        {
            m_filePath = filePath;
        }

        public string FilePath
        {
            get { return m_filePath; }
        }

        /// <summary>
        /// Strips the folder, e.g. C:\plans\a.gz gives a.gz, while FilePath keeps the full string.
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(m_filePath); }
        }
    }

    /// <summary>
    /// Summary description for SourceFileNotFoundException.
    /// </summary>
    public class SourceFileNotFoundException : FileException
    {
        /// <summary>
        /// Thrown for exit code 3, with the source argument that was passed to GZipFile.
        /// </summary>
        public SourceFileNotFoundException(string filePath) :
            base(GZipController.ResourceManager.GetString("SourceFileNotFoundException"), filePath) { }
    }

    /// <summary>
    /// Summary description for SourceFileSecurityException.
    /// </summary>
    public class SourceFileSecurityException : FileException
    {
        public SourceFileSecurityException(string filePath) :
            base(GZipController.ResourceManager.GetString("SourceFileSecurityException"), filePath) { }
    }

    /// <summary>
    /// Summary description for DestinationFileSecurityException.
    /// </summary>
    public class DestinationFileSecurityException : FileException
    {
        /// <summary>
        /// Thrown for exit code 6; code 7 on the destination maps to
        /// GeneralDestinationFileException instead.
        /// </summary>
        public DestinationFileSecurityException(string filePath) :
            base(GZipController.ResourceManager.GetString("DestinationFileSecurityException"), filePath) { }
    }

    /// <summary>
    /// Summary description for GeneralSourceFileException.
    /// </summary>
    public class GeneralSourceFileException : FileException
    {
        public GeneralSourceFileException(string filePath) :
            base(GZipController.ResourceManager.GetString("GeneralSourceFileException"), filePath) { }
    }

    /// <summary>
    /// Summary description for GeneralDestinationFileException.
    /// </summary>
    public class GeneralDestinationFileException : FileException
    {
        public GeneralDestinationFileException(string filePath) :
            base(GZipController.ResourceManager.GetString("GeneralDestinationFileException"), filePath) { }
    }
}
