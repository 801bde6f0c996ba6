/*
 * Creates access policies and ranges, and saves and loads policies as XML through
 * DataContractSerializer. Saving serializes with the policy's runtime type. Loading reads the name
 * of the reader's current node and picks the restricted, read-only or unrestricted class whose
 * type name equals it, so a round trip needs the written root element to carry that class name.
 * LoadFromFile opens a UTF-8 file and hands its reader to LoadFromReader. LoadFromReader turns any
 * failure into a logged error and a null result.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using System.IO;

namespace TORLELINComponent
{
   public static class AccessPolicyFactory
   {
      #region AccessPolicyDeserializer
      static class AccessPolicyDeserializer<T> where T : class, IAccessPolicy
      {
         public static bool CanDeserialize(XmlReader xmlReader)
         {
            // The match against the class name is exact and case-sensitive, so the reader must
            // already sit on the policy element.
            return xmlReader.Name == typeof(T).Name;
         }

         public static T Deserialize(XmlReader xmlReader)
         {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            // The as cast yields null if the serializer returns some other type.
            return serializer.ReadObject(xmlReader) as T;
         }
      }
      #endregion

      #region Create Methods
      public static IRange CreateAccessPolicyRange()
      {
         return new Range();
      }

      public static IRange CreateAccessPolicyRange(uint min, uint max)
      {
         return new Range(min, max);
      }

      public static IAccessPolicy CreateReadOnly()
      {
         return new ReadOnlyAccessPolicy();
      }

      public static IAccessPolicy CreateRestricted()
      {
         return new RestrictedAccessPolicy();
      }

      public static IAccessPolicy CreateUnrestricted()
      {
         return new UnrestrictedAccessPolicy();
      }
      #endregion

      #region LoadFromFile
      public static IAccessPolicy LoadFromFile(string fileName)
      {
         IAccessPolicy policy = null;
         using (StreamReader sw = new StreamReader(fileName, Encoding.UTF8))
         {
            using (XmlTextReader xmlReader = new XmlTextReader(sw))
            {
               // A null resolver stops the reader from fetching external entities or DTDs.
               xmlReader.XmlResolver = null;
               // One Read moves onto the first node; an empty file or a nameless first node leaves
               // the result null without calling LoadFromReader.
               if (xmlReader.Read() && !String.IsNullOrEmpty(xmlReader.Name))
               {
                  policy = LoadFromReader(xmlReader);
               }
            }
         }
         return policy;
      }
      #endregion

      public static IAccessPolicy LoadFromReader(XmlReader xmlReader)
      {
         IAccessPolicy accessPolicy = null;
         try
         {
            // The classes are tried in this order and only the first match is deserialized; a name
            // matching none of them leaves the result null.
            if (AccessPolicyDeserializer<RestrictedAccessPolicy>.CanDeserialize(xmlReader))
            {
               accessPolicy = AccessPolicyDeserializer<RestrictedAccessPolicy>.Deserialize(xmlReader);
            }
            else if (AccessPolicyDeserializer<ReadOnlyAccessPolicy>.CanDeserialize(xmlReader))
            {
               accessPolicy = AccessPolicyDeserializer<ReadOnlyAccessPolicy>.Deserialize(xmlReader);
            }
            else if (AccessPolicyDeserializer<UnrestrictedAccessPolicy>.CanDeserialize(xmlReader))
            {
               accessPolicy = AccessPolicyDeserializer<UnrestrictedAccessPolicy>.Deserialize(xmlReader);
            }
         }
         catch (Exception ex)
         {
            TinyLogLib.TinyLog.Singleton.LogError(String.Format("Unable to load access policy.  Exception:{0}{1}", System.Environment.NewLine, ex));
         }
         return accessPolicy;
      }

      #region SaveToFile
      public static void SaveToFile(string fileName, IAccessPolicy policy)
      {
         // A null policy throws here, before the file is opened.
         DataContractSerializer serializer = new DataContractSerializer(policy.GetType());
         // Passing false for append overwrites any existing file.
         using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
         {
            using (XmlTextWriter textWriter = new XmlTextWriter(sw))
            {
               textWriter.Formatting = Formatting.Indented;
               serializer.WriteObject(textWriter, policy);
            }
         }
      }
      #endregion

      public static void SaveToWriter(XmlWriter writer, IAccessPolicy policy)
      {
         DataContractSerializer serializer = new DataContractSerializer(policy.GetType());
         serializer.WriteObject(writer, policy);
      }
   }
}
