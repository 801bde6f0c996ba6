using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Jalvelin.MDO
{
    //-------------------------------------//
    //
    //  Class   :   eDataConfigData   
    //
    //  Description :   This class is used to store eData Configuration information that has been 
    //                  loaded and stored into the Radio from .dat file
    //
    //  Change Log  :   v.1.0.0
    //
    //  Date & Time :   March 28, 2011
    //  Version     :   1.0.0 
    //  Comments    :   initial 
    //
    //-------------------------------------//

    //******************************************************************//
    //                                                                  //
    //  Class       :   eDataConfigData                                 //
    //                                                                  //
    //  Description :   This class is used to contain eData information //
    //                  to hold all eData configuration.                //
    //                                                                  //
    //  Changes     :   1.0.0                                           //
    //                                                                  //
    //  Date        :   29 March 2011                                   //
    //  Reference   :   Interface Specification Document Section 3.6.38 //
    //                                                                  //
    //                                                                  //
    //******************************************************************//


    public class eDataConfigData
    {
        #region EDATA Data Model Class

        /// <summary>
        /// eData Data Model Class
        /// </summary>
    [Serializable]
        public class eData : ISerializable
        {
            public String eDataConfigName;
            /// <summary>
            /// The field names are also the serialization keys. Renaming one here or in
            /// GetObjectData stops older export files from loading.
            /// </summary>
            public long mnpVal;
            public String gatewayVal;
            public int udpVal;
            public int slnVal;
            public int deliveryMode;
            public int encType;

            #region EDATA CLASS Constructor and Deserialisation Constructor
            
            public eData()
            {
            }

            /// <summary>
            /// Deserialization constructor used by BinaryFormatter. A key missing from the file
            /// makes GetValue throw, and DeSerializeObject then returns null.
            /// </summary>
            public eData(SerializationInfo info, StreamingContext ctxt)
            {
                this.eDataConfigName = (String)info.GetValue("eDataConfigName", typeof(String));
                this.mnpVal = (long)info.GetValue("mnpVal", typeof(long));
                this.gatewayVal = (String)info.GetValue("gatewayVal", typeof(String));
                this.udpVal = (int)info.GetValue("udpVal", typeof(int));
                this.slnVal = (int)info.GetValue("slnVal", typeof(int));
                this.deliveryMode = (int)info.GetValue("deliveryMode", typeof(int));
                this.encType = (int)info.GetValue("encType", typeof(int));
            }


            #endregion

            #region EDATA METHODS
            /// <summary>
            /// Serialize eData class into binary format.
            /// </summary>
            public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
            {
                info.AddValue("eDataConfigName", this.eDataConfigName);
                info.AddValue("mnpVal", this.mnpVal);
                info.AddValue("gatewayVal", this.gatewayVal);
                info.AddValue("udpVal", this.udpVal);
                info.AddValue("slnVal", this.slnVal);
                info.AddValue("deliveryMode", this.deliveryMode);
                info.AddValue("encType", this.encType);
            }

            #endregion

        }

        #endregion

        #region OBJECT TO SERIALIZE

        /// <summary>
        /// Object to Serialize Data Model Class
        /// This class contain List of EDATA object. 
        /// </summary>
        [Serializable]
        public class ObjectToSerialize : ISerializable
        {
            public List<eData> eDatas;

            public List<eData> EDATAS
            {
                get { return this.eDatas; }
                set { this.eDatas = value; }
            }

            #region OBJECT SERIALIZE Constructor and Deserialisation Constructor

            public ObjectToSerialize()
            {
            }

            public ObjectToSerialize(SerializationInfo info, StreamingContext ctxt)
            {
                // The key "EDATAS" must match the one written in GetObjectData.
                this.eDatas = (List<eData>)info.GetValue("EDATAS", typeof(List<eData>));
            }
            #endregion

            #region OBJECT SERIALIZE METHODS
            /// <summary>
            /// Serialize eDataThe class into binary format.
            /// </summary>
            public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
            {
                info.AddValue("EDATAS", this.eDatas);
            }

            #endregion
        }

        #endregion

        #region SERIALIZER CLASS

        /// <summary>
        /// Serializer class
        ///  to Serialize and De-Serialie all EDATA object. 
        /// </summary>
        public class Serializer
        {
            /// <summary>
            /// Restricts deserialization to the eData configuration types.
            /// </summary>
            private sealed class EDataSerializationBinder : SerializationBinder
            {
                /// <summary>
                /// Only these exact types can be bound while reading a file. Any other type named
                /// in the stream makes BindToType throw.
                /// </summary>
                private static readonly Type[] s_allowedTypes = new Type[]
                {
                    typeof(ObjectToSerialize),
                    typeof(eData),
                    typeof(eData[]),
                    typeof(List<eData>)
                };

                public override Type BindToType(String assemblyName, String typeName)
                {
                    // A type that cannot be resolved gives null instead of an exception, and is
                    // then rejected like any type that is not on the list.
                    Type type = Type.GetType(typeName + ", " + assemblyName, false);
                    if (type == null || Array.IndexOf(s_allowedTypes, type) < 0)
                        throw new SerializationException("Unexpected type in eData configuration file.");
                    return type;
                }
            }

            #region SERIALIZER METHODS
            public Serializer()
            {
            }

            /// <summary>
            /// Method to serialize ObjectToSerialize into .dat file.
            /// </summary>
            /// <param name="filename">String that contains eData configuration data file (.dat)</param>
            /// <param name="objectToSerialize">Object to write to the file</param>
            public void SerializeObject(String filename, ObjectToSerialize objectToSerialize)
            {
                try
                {
                    Stream stream = File.Open(filename, FileMode.Create);
                    BinaryFormatter bFormatter = new BinaryFormatter();

                    bFormatter.Serialize(stream, objectToSerialize);
                    stream.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to export the eData configurations.", "Radio Personality Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            /// <summary>
            /// Method to de-serialize a .dat file into ObjectToSerialize.
            /// </summary>
            /// <param name="filename">String that contains eData configuration data file (.dat)</param>
            /// <returns>The read object, or null if the file could not be read</returns>
            public ObjectToSerialize DeSerializeObject(String filename)
            {
                ObjectToSerialize objectToSerialize = null;
                Stream stream = null;
                try
                {
                    stream = File.Open(filename, FileMode.Open);
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    // The binder must be set before Deserialize so that every type in the stream
                    // is checked against the list.
                    bFormatter.Binder = new EDataSerializationBinder();
                    // The cast throws when the root object is another allowed type, such as a bare
                    // List<eData>. That exception is caught and null is returned.
                    objectToSerialize = (ObjectToSerialize)bFormatter.Deserialize(stream);
                    stream.Close();
                }
                catch (Exception)
                {
                    // Closes the stream on failure. Null means the open itself failed.
                    if (stream != null)
                        stream.Close();
                }

                return objectToSerialize;
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Variable that holds eData's attributes. 
        /// </summary>
        public List<eData> m_eDataList = new List<eData>();
        
        /// <summary>
        /// Method to get eData at index
        /// </summary>
        /// <param name="index"> index value in list</param>
        /// <returns>The eData at the index, or a new eData if the index is out of range</returns>
        public eData GetEDataAt(int index)
        {
            // An index outside the list gives a new eData with null strings and zero numbers.
            eData temp = new eData();
            try
            {
                temp = m_eDataList.ElementAt(index);
            }
            catch (ArgumentOutOfRangeException )
            {
            }

            return temp;
        }

    }

}
