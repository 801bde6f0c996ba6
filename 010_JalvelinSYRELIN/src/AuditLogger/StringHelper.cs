/*
 * Extension methods that return an XML node's Id and Name attribute values. A missing attribute
 * makes the lookup throw NullReferenceException.
 */
using System.Xml;
namespace Jalvelin.SYRELIN.AuditLogger
{
    public static class StringHelper
    {
        public static string GetRadioId(this XmlNode node)
        {
            return node.Attributes["Id"].Value;
        }
        public static string GetRadioName(this XmlNode node)
        {
            return node.Attributes["Name"].Value;
        }
    }
}
