using System;
using System.Runtime;

namespace SecurityDevice {
    /// <summary>
    /// This interface supports:
    /// authentication, setup and store data.
    /// Storage: max 1K
    /// NOTE: All "read" functions could be executed from Administrator or User key
    /// </summary>
    public interface ISecurityDeviceInterface : IDisposable {
        /// <summary>
        /// Initialize the device and retrieves password (if Initialize Device is 
        /// called for first time).
        /// Once initialized, the password never changes.
        /// This password should be configurable
        /// </summary>
        /// <param name="internalPassword">Internal password</param>
        /// <param name="showGui">Flag for showing user interface for passphrase.</param>
        void InitializeDevice(string internalPassword, bool showGui);

        /// <summary>
        /// Authenticates user:
        /// Not thread safe case:
        /// Note: does NOT read any data from device - allows caching in the future
        /// Note: Flags - if authentication is ok, fine, else reauthenticate or exit application?
        ///
        /// Issue: Should the device be left authenticated forever, or get logged out 
        /// every so often in a multithreaded application ?
        /// </summary>
        /// <param name="application">Applicaction name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="password">Password.</param>
        /// <param name="admin">Flag indicating if the authorized is admin.</param>
        void AuthenticateUser(string application, string fileName, string password,
            bool admin);

        /// <summary>
        /// Authenticates user with a returned Authorized Key: 
        /// Not thread safe case:
        /// Issue: Should the device be left authenticated forever, or get logged out 
        /// every so often in a multithreaded application ?
        /// </summary>
        /// <param name="application">Applicaction name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="password">Password.</param>
        /// <param name="admin">Flag indicating if the authorized is admin.</param>
        void AuthenticateUserEX(string application, string fileName, string password,
         bool admin);

        /// <summary>
        /// Setup data for specific thread:
        /// For Admin: Read, Write, Change User Passphrase
        /// For User: Just read
        /// </summary>
        /// <param name="application">App name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="userPassword">User's password</param>
        /// <param name="adminPassword">Admin's password</param>
        void SetupData(string application, string fileName, string userPassword, 
            string adminPassword);

        /// <summary>
        /// Setup data for specific thread:
        /// For Admin: Read, Write, Change User Passphrase
        /// For User: Just read
        /// </summary>
        /// <param name="application">App name.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="userPassword">User's password.</param>
        /// <param name="adminPassword">Admin's password.</param>
        void SetupDataEX(string application, string fileName, string userPassword,
             string adminPassword);

        /// <summary>
        /// Changes the password and copies it.
        /// If authenticated, does not need old password (except the next 
        /// authentication)
        /// </summary>
        /// <param name="newPassword">New password</param>
        /// <param name="oldPassword">Old password</param>
        /// <param name="admin">Flag indicating if the authorized is admin</param>
        void ChangePassword(string newPassword, string oldPassword, bool admin);

        /// <summary>
        /// Changes the password and copies it.
        /// If authenticated, does not need old password (except the next 
        /// authentication)
        /// </summary>
        /// <param name="newPassword">New password.</param>
        /// <param name="oldPassword">Old password.</param>
        /// <param name="admin">Flag indicating if the authorized is admin.</param>
        void ChangePasswordEX(string newPassword, string oldPassword, 
            bool admin);

        /// <summary>
        /// Delete all stored data, ask for initial device password and regenerate
        /// the hashed key
        /// </summary>
        /// <param name="clearCache">Flag indicating if cache has to be cleaned</param>
        void EraseData(bool clearCache);

        /// <summary>
        /// Delete all stored data, ask for initial device password and regenerate
        /// the hashed key.
        /// </summary>
        void EraseDevice();

        /// <summary>
        /// Commits the cache values to the Security Device
        /// </summary>
        void CommitValuesToSD();

        /// <summary>
        /// Forces read the cached values from the Security Device
        /// </summary>
        void ReadValuesFromSD();

        /// <summary>
        /// Read bytes from the SDC.
        /// </summary>
        /// <param name="byData">Bytes read.</param>
        void ReadBytes(out byte[] byData);

        /// <summary>
        /// Write bytes to the SDC.
        /// </summary>
        /// <param name="byData">Bytes to write.</param>
        void WriteBytes(byte[] byData);

        /// <summary>
        /// Erases the specified application.
        /// </summary>
        /// <param name="application">App name.</param>
        void EraseApplication(string application);

        /// <summary>
        /// Returns true when the named application is present on the device; unlike the other
        /// calls, it reports the result instead of only acting on the device.
        /// </summary>
        bool ApplicationExists(string application);

        /// <summary>
        /// Close the connection with the Security Device
        /// </summary>
        void Close();

        /// <summary>
        /// Reads whether encryption is enabled. The getter and setter are plain methods with get_
        /// and put_ prefixes, which keeps the COM property naming, so the out parameter carries the
        /// value.
        /// </summary>
        void get_EncryptEnable(out bool retValue);

        /// <summary>
        /// Sets the encryption flag. It is separate from the cached values, so it should not be
        /// assumed to be written by CommitValuesToSD.
        /// </summary>
        void put_EncryptEnable(bool newValue);

        /// <summary>
        /// General purpose data.
        /// </summary>

        void get_GeneralData(out string generalData);

        /// <summary>
        /// Writes the general purpose string. Together with the key values it must fit in the 1K
        /// storage limit stated for this interface.
        /// </summary>
        void put_GeneralData(string generalData);

        /// <summary>
        /// Returns the total number of SSKs stored in the struct
        /// </summary>

        void get_ValueCount(out short retValue);

        /// <summary>
        /// Gets the description stored for the key at the given index. Valid indexes are taken to
        /// run from zero up to the count returned by get_ValueCount; short limits the index to
        /// 32767 in any case.
        /// </summary>
        void get_SSKDescription(short index, out string description);

        /// <summary>
        /// Sets the description for the key at the given index. Write functions need an admin key,
        /// while reads may use the user or admin key.
        /// </summary>
        void put_SSKDescription(short index, string newValue);

        /// <summary>
        /// Gets the key value at the given index. The value is a 64-bit long, so each stored key
        /// uses 8 bytes of the 1K store before descriptions are counted.
        /// </summary>
        void get_SSKValue(short index, out long retValue);

        /// <summary>
        /// Stores a key value at the given index. This needs admin authentication, and it may stay
        /// in the cache until CommitValuesToSD is called.
        /// </summary>
        void put_SSKValue(short index, long newValue);

        /// <summary>
        /// Return: true if the keyValue match one of the available keys
        /// </summary>

        void get_SSKMatch(long keyValue, out bool retFlag);
    }
}
