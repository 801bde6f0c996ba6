/*
 * Describes one possible reply to a request. A regex decides whether received text matches, and
 * the reply also carries a type, log text and the ID of the next request. An optional tokenize
 * pattern pulls named groups out of ResponseText into a list with one dictionary per regex match.
 * Assigning ResponseText runs that extraction and appends to the list. FromXML and ToXml move the
 * whole object, including already extracted tokens, to and from a Response element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace TorteMex.FillLoaderEngine
{
    public class RequestResponse
    {
        #region Static Members
        public const string XmlNodeResponse = "Response";
        #endregion


        # region Xml Element Attributes and Tags
        /// <summary>
        /// Names of child elements and attributes. ResponseTokens, Match and Token are written as
        /// element names despite their ATTR prefix.
        /// </summary>
        protected const string xmlNodeLogText = "LogText";
        protected const string xmlNodeMatchString = "MatchString";
        protected const string xmlNodeReceivedString = "ReceivedString";
        protected const string xmlATTRType = "Type";
        protected const string xmlATTRNextReqID = "NextReqID";
        protected const string xmlATTRResponseTokens = "ResponseTokens";
        protected const string xmlATTRPattern = "Pattern";
        protected const string xmlATTRToken = "Token";
        protected const string xmlATTRTokenName = "Name";
        protected const string xmlATTRMatch = "Match";
        #endregion

        #region Data Members
        /// <summary>
        /// Exposed as RequestID. FillScript follows it when the type is Success and stops when it
        /// equals Request.EndID.
        /// </summary>
        private int successTransitionReqID;
        private string regexPatternString;
        private string responseText;
        private string tokenizePattern;
        private ResponseType responseType;
        private string logText;        
        /// <summary>
        /// Each dictionary maps a named group of tokenizePattern to the text that group captured in
        /// one match.
        /// </summary>
        private List<Dictionary<string, string>> tokenizeMatchesList;
        #endregion

        #region Construction

        public RequestResponse(int reqID, string responsePattern, ResponseType type, string explanation)
        {
            successTransitionReqID = reqID;
            responseType = type;
            regexPatternString = responsePattern;
            logText = explanation;

            // This constructor leaves responseText and tokenizePattern null, so no tokens are
            // extracted until both are set.
            tokenizeMatchesList = new List<Dictionary<string, string>>();
        }

        public RequestResponse(RequestResponse other)
        {
            successTransitionReqID = other.successTransitionReqID;
            regexPatternString = other.regexPatternString;
            responseType = other.responseType;
            logText = other.logText;
            responseText = other.responseText;
            tokenizePattern = other.tokenizePattern;
            // The list is new, but the dictionaries inside it are shared with the source object.
            tokenizeMatchesList = new List<Dictionary<string, string>>(other.tokenizeMatchesList);
        }

        public RequestResponse(XmlNode respNode)
        {
            // Created before FromXML because FromXML calls Clear on it.
            tokenizeMatchesList = new List<Dictionary<string, string>>();
            FromXML(respNode);
        }
        #endregion

        #region Public Methods
        public bool ResponseMatch(string responseText)
        {
            bool responseMatch = false;
            try
            {
                // The match is unanchored unless the pattern anchors it, so a pattern such as OK
                // matches the text +OK followed by a line break. A null text or null pattern
                // yields false. An invalid pattern still throws, because ArgumentException is not
                // caught here.
                responseMatch = Regex.IsMatch(responseText, regexPatternString);
            }
            catch (ArgumentNullException)
            {
                responseMatch = false;
            }

            return responseMatch;
        }

        protected void TokenizeResponseText()
        {
            if (!String.IsNullOrEmpty(tokenizePattern))
            {
                // Collects group names written as (?<name>. For the pattern
                // (?<freq>\d+),(?<pwr>\d+) this yields freq and pwr. Groups written with quotes,
                // such as (?'name'), are not found.
                MatchCollection patternTokens = Regex.Matches(tokenizePattern, "\\(\\?\\<(?<tokenName>[^\\>]*)\\>");
                String[] tokenNames = new String[patternTokens.Count];

                IEnumerator myEnum = patternTokens.GetEnumerator();
                int i = 0;

                while (myEnum.MoveNext())
                {
                    Match nextMatch = (Match)myEnum.Current;
                    tokenNames[i] = nextMatch.Groups["tokenName"].Value;
                    i++;
                }

                // A pattern with no named groups adds nothing.
                if (tokenNames.Length > 0)
                {
                    // ResponseText must not be null here, or Regex.Matches throws
                    // ArgumentNullException. With the pattern above, the text 100,5;200,7 gives
                    // two dictionaries: {freq=100, pwr=5} and {freq=200, pwr=7}.
                    MatchCollection tokenizeMatches = Regex.Matches(ResponseText, tokenizePattern);
                    foreach (Match oneMatch in tokenizeMatches)
                    {
                        Dictionary<String, String> tokenMatch = new Dictionary<String, String>();

                        for (int j = 0; j < tokenNames.Length; j++)
                        {
                            string name = tokenNames[j];
                            string val = oneMatch.Groups[name].Value;
                            // A group name that occurs twice in the pattern makes Add throw
                            // ArgumentException on the second one.
                            tokenMatch.Add(name, val);
                        }

                        // Appends without clearing, so setting ResponseText twice keeps the
                        // matches from both texts.
                        tokenizeMatchesList.Add(tokenMatch);                        
                    }                    
                }                         
            }
        }
        #endregion

        #region Public Properties
        public int RequestID
        {
            get
            {
                return successTransitionReqID;
            }
            set
            {
                successTransitionReqID = value;
            }
        }

        public string ResponseText
        {
            get
            {
                return responseText;
            }
            // Set TokenizePattern before this, because changing the pattern later does not extract
            // tokens again.
            set
            {
                responseText = value;
                TokenizeResponseText();
            }
        }

        public string ResponseMatchText
        {
            get
            {
                return regexPatternString;
            }
            set
            {
                regexPatternString = value;
            }
        }

        public ResponseType Type
        {
            get
            {
                return responseType;
            }
        }

        public string LogText
        {
            get
            {
                return logText;
            }
            set
            {
                logText = value;
            }
        }

        public List<Dictionary<String, String>> TokenizeMatchesList
        {
            get
            {
                // Each call returns a new list, so adding or removing items does not change this
                // object. The dictionaries inside are still shared with it.
                return new List<Dictionary<string, string>>(tokenizeMatchesList);
            }
        }

        public string TokenizePattern
        {
            get
            {
                return tokenizePattern;
            }
            set
            {
                // Only stores the pattern. Tokens are extracted when ResponseText is next
                // assigned.
                tokenizePattern = value;
            }
        }

        #endregion

        #region Serialization to/from XML

        /// <summary>
        /// The NextReqID and Type attributes and the LogText and MatchString children are required.
        /// If one is missing, a NullReferenceException is thrown. A bad number makes int.Parse
        /// throw FormatException, and an unknown type name makes Enum.Parse throw
        /// ArgumentException; the enum name is matched case-sensitively.
        /// </summary>
        public void FromXML(XmlNode responseNode)
        {
            if (null == responseNode)
            {
                throw new ArgumentNullException();
            }            

            // Stored matches are replaced, but responseText and tokenizePattern keep their old
            // values when their nodes are absent.
            tokenizeMatchesList.Clear();
    
            XmlAttributeCollection responseAttributes = responseNode.Attributes;

            successTransitionReqID = int.Parse(responseAttributes[xmlATTRNextReqID].Value);
            responseType = (ResponseType)Enum.Parse(typeof(ResponseType), responseAttributes[xmlATTRType].Value);


            // pull the logging text from the response and save it
            XmlNode logTextNode = responseNode.SelectSingleNode(xmlNodeLogText);
            this.logText = logTextNode.InnerText;

            // Parse the regex-matching pattern from the request
            XmlNode regexMatchStringNode = responseNode.SelectSingleNode(xmlNodeMatchString);
            this.regexPatternString = regexMatchStringNode.InnerText;

            // Pull the received string from the request
            XmlNode strReceivedStringNode = responseNode.SelectSingleNode(xmlNodeReceivedString);
            if (strReceivedStringNode != null)
            {
                // Assigned to the field directly, so no tokens are extracted here. The matches
                // come only from the stored ResponseTokens below.
                this.responseText = strReceivedStringNode.InnerText;
            }

            // Pull response token parsing configuration from the response node, if available
            XmlNode tokenNode = responseNode.SelectSingleNode(RequestResponse.xmlATTRResponseTokens);
            if (tokenNode != null)
            {
                XmlAttributeCollection tokenAttributes = tokenNode.Attributes;
                // A ResponseTokens element must carry a Pattern attribute. Each child is read as
                // one match whose Token children each need a Name attribute.
                tokenizePattern = tokenAttributes[xmlATTRPattern].Value;
                
                XmlNodeList matches = tokenNode.ChildNodes;
                foreach (XmlNode matchNode in matches)
                {
                    Dictionary<String, String> match = new Dictionary<String, String>();

                    XmlNodeList tokens = matchNode.ChildNodes;
                    foreach (XmlNode tokenValueNode in tokens)
                    {
                        XmlAttributeCollection tokenValueAttributes = tokenValueNode.Attributes;
                        string name = tokenValueAttributes[RequestResponse.xmlATTRTokenName].Value;
                        string val = tokenValueNode.InnerText;

                        // Repeated Name values within one Match element throw ArgumentException.
                        match.Add(name, val);
                    }

                    tokenizeMatchesList.Add(match);
                }
            }
        }

        /// <summary>
        /// Writes the same layout that FromXML reads: the NextReqID and Type attributes, then
        /// LogText and MatchString children, with ReceivedString and ResponseTokens children added
        /// only when needed.
        /// </summary>
        public XmlNode ToXml(XmlDocument doc)
        {
            XmlNode responseNode = doc.CreateElement(RequestResponse.XmlNodeResponse);

            XmlAttribute nextReqID = doc.CreateAttribute(RequestResponse.xmlATTRNextReqID);
            nextReqID.Value = successTransitionReqID.ToString();
            responseNode.Attributes.Append(nextReqID);

            XmlAttribute responseType = doc.CreateAttribute(RequestResponse.xmlATTRType);
            // The enum name written here is the form that Enum.Parse in FromXML reads back.
            responseType.Value = this.responseType.ToString();
            responseNode.Attributes.Append(responseType);

            XmlElement logTextNode = doc.CreateElement(RequestResponse.xmlNodeLogText);
            logTextNode.InnerText = logText;
            responseNode.AppendChild(logTextNode);

            XmlElement regexpMatchNode = doc.CreateElement(RequestResponse.xmlNodeMatchString);
            regexpMatchNode.InnerText = regexPatternString;
            responseNode.AppendChild(regexpMatchNode);

            // An empty responseText is not written, so reading the XML into a new object leaves
            // ResponseText null.
            if (!String.IsNullOrEmpty(responseText))
            {
                XmlElement responseStringNode = doc.CreateElement(RequestResponse.xmlNodeReceivedString);
                responseStringNode.InnerText = responseText;
                responseNode.AppendChild(responseStringNode);
            }

            // optional tokens node in innermost node.
            if (!String.IsNullOrEmpty(tokenizePattern))
            {
                XmlElement responseTokensNode = doc.CreateElement(RequestResponse.xmlATTRResponseTokens);
                responseNode.AppendChild(responseTokensNode);

                XmlAttribute tokensPatternAttr = doc.CreateAttribute(RequestResponse.xmlATTRPattern);
                tokensPatternAttr.Value = tokenizePattern;
                responseTokensNode.Attributes.Append(tokensPatternAttr);

                foreach (Dictionary<String, String> match in tokenizeMatchesList)
                {
                    XmlElement matchNode = doc.CreateElement(RequestResponse.xmlATTRMatch);
                    responseTokensNode.AppendChild(matchNode);

                    foreach (KeyValuePair<String, String> tokenValue in match)
                    {
                        XmlElement tokenValueNode = doc.CreateElement(RequestResponse.xmlATTRToken);
                        matchNode.AppendChild(tokenValueNode);

                        XmlAttribute tokenName = doc.CreateAttribute(RequestResponse.xmlATTRTokenName);
                        tokenName.Value = tokenValue.Key;
                        tokenValueNode.Attributes.Append(tokenName);

                        tokenValueNode.InnerText = tokenValue.Value;
                    }
                }
            }

            return responseNode;
        }

        #endregion
    }
}
