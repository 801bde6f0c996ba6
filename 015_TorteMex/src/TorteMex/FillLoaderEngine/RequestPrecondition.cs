/*
 * Holds one precondition: a regex pattern to test against a response text, the request ID it
 * checks, a request ID to use on failure, and a failure description. It can be built from values,
 * copied field by field from another instance, or read from an XML Precondition element. ToXml
 * writes the same three attributes and inner text that FromXML reads, so the two round-trip.
 */
using System;
using System.Xml;


namespace TorteMex.FillLoaderEngine
{
	public class RequestPrecondition 
	{
		public const string xmlNodePrecondition		= "Precondition";

		protected const string xmlATTRCheckID		= "CheckID";
		protected const string xmlATTROnFailure		= "OnFailureID";
		protected const string xmlATTRFailureDescStr = "FailureDescStr";


		private int					m_checkReqID;
		private string				m_responseConditionPattern;
		private int					m_reqIDOnFailure;
		private string				m_failureString;

		public RequestPrecondition(int testReqID, string conditionPattern, int onFailReqID, string failureString) 
		{
			m_checkReqID = testReqID;
			m_responseConditionPattern = conditionPattern;
			m_reqIDOnFailure = onFailReqID;
			m_failureString = failureString;
		}

		public RequestPrecondition(RequestPrecondition other) 
		{
			m_checkReqID				= other.m_checkReqID;
			m_responseConditionPattern	= other.m_responseConditionPattern;
			m_reqIDOnFailure			= other.m_reqIDOnFailure;
			m_failureString				= other.m_failureString;

		}

		/// <summary>
		/// Fields are set only through FromXML, so a null node throws ArgumentNullException here.
		/// </summary>
		public RequestPrecondition(XmlNode precNode) 
		{
			FromXML(precNode);
		}

		/// <summary>
		/// Regex.IsMatch finds the pattern anywhere in the text unless the pattern anchors itself,
		/// so pattern "OK" matches "STATUS OK 1". A null text or pattern makes Regex throw.
		/// </summary>
		public bool MeetsPrecondition(string reqResponseText) 
		{
			return System.Text.RegularExpressions.Regex.IsMatch(reqResponseText, m_responseConditionPattern);
		}

		public int RequestID { get { return m_checkReqID; } set { m_checkReqID = value; } }
		public int FailureRequestID { get { return m_reqIDOnFailure; } set { m_reqIDOnFailure = value; } }
		public string ResponseCondition { get { return m_responseConditionPattern; } }
		public string FailureString { get { return m_failureString; } }

		public void FromXML(XmlNode preconditionNode)
		{
			if( preconditionNode == null )
			{
				throw new ArgumentNullException();
			}

			// first read all the attributes
			XmlAttributeCollection attrs = preconditionNode.Attributes;
			// int.Parse throws FormatException on non-numeric text, and a missing attribute gives
			// a null from the indexer, so reading Value throws.
			m_checkReqID			= int.Parse(attrs[xmlATTRCheckID].Value);
			m_reqIDOnFailure		= int.Parse(attrs[xmlATTROnFailure].Value);
			m_failureString			= attrs[xmlATTRFailureDescStr].Value;


			// Read the value
			m_responseConditionPattern = preconditionNode.InnerText;
		}

		public XmlNode ToXml(XmlDocument doc)
		{
			// Create the Name
			XmlNode thisNode = doc.CreateElement(xmlNodePrecondition);

			XmlAttribute reqIDAttr		= doc.CreateAttribute(xmlATTRCheckID);
			reqIDAttr.Value				= m_checkReqID.ToString();
			thisNode.Attributes.Append(reqIDAttr);

			XmlAttribute mapReqIDAttr	= doc.CreateAttribute(xmlATTROnFailure);
			mapReqIDAttr.Value			= m_reqIDOnFailure.ToString();
			thisNode.Attributes.Append(mapReqIDAttr);

			XmlAttribute faulreStrAttr	= doc.CreateAttribute(xmlATTRFailureDescStr);
			faulreStrAttr.Value			= m_failureString;
			thisNode.Attributes.Append(faulreStrAttr);

			// Setting InnerText escapes characters such as < and &, so FromXML reads back the same
			// pattern.
			thisNode.InnerText			= m_responseConditionPattern;

			return thisNode;
		}
	}
}
