using System;
using System.Collections.Generic;
using System.Xml;

namespace TorteMex.FillLoaderEngine
{
    /// <summary>
    /// Represents a request we send to the radio, including what we send,
    /// what we expect to see and what to do when/if the communication link
    /// locks up.
    /// </summary>
    /// <remarks>
    /// When created the send and receive timeouts are set to the standard/default 
    /// size of 3000ms (3s).  If a specific request requires a different default
    /// timeout interval it should be updated/constructed before sending the 
    /// request.  If a specific timeout is only used once then the request can
    /// be updated to have the given timeout before sending.
    /// </remarks>
    public class Request
    {
        // Declare XML field constants
        protected const string xmlNodeRequest = "Request";
        protected const string xmlNodePreconditions = "Preconditions";
        protected const string xmlNodeSendTimeout = "SendTimeout";
        protected const string xmlNodeReceiveTimeout = "ReceiveTimeout";
        protected const string xmlNodeRetries = "Retries";
        protected const string xmlNodeCommand = "Command";
        protected const string xmlNodeEngineOverride = "EngineOverride";
        protected const string xmlNodeResonses = "Responses";
        protected const string xmlNodeReceivedResponse = "ReceivedResponse";
        protected const string xmlATTRID = "ID";
        protected const string xmlATTRDisplayName = "DisplayName";
        protected const string xmlATTRCommsLossAllowed = "CommsLossAllowed";
        protected const string xmlATTRScaleTimeout = "ScaleTimeout";
        protected const string xmlATTRUseNewline = "UseNewline";
        protected const string xmlATTRUseXModem = "UseXModem";
        protected const string xmlNodeCommandType = "CommandType";

        /// <summary>
        /// Standard instance timeout for all commands in milliseconds (3s)
        /// </summary>
        public const int StandardCommandTimeout = 3000;
        /// <summary>
        /// This is a longer 30000 ms (30 s) limit, ten times StandardCommandTimeout. A caller has
        /// to apply it to a request itself, because no constructor here uses it.
        /// </summary>
        public const int ResetAndZeroizeTimeout = 30000;
        
        private int id;
        /// <summary>
        /// The default send and receive timeouts are 3000 ms each. The full constructor replaces
        /// both, and FromXML replaces them only when the matching element is present.
        /// </summary>
        private int sendTimeout = StandardCommandTimeout;
        private int receiveTimeout = StandardCommandTimeout;
        private uint numRetries;
        private string commandText = "";
        private string engineOverride;
        private bool useXModem;
        private List<RequestPrecondition> preconditionList;
        private List<RequestResponse> responsesExpectedList;
        private RequestResponse receivedResponse;
        private string displayName = "Programming Request";
        private bool isCommsLossIsOKForThisRequest;
        /// <summary>
        /// Both flags default to true, and ToXml writes them only when they are false. Changing a
        /// default here changes how saved XML without these attributes is read back.
        /// </summary>
        private bool scaleTimeout = true;
        private bool useNewline = true;
        private bool willCommParamChange;
        private TransportParams commParamIDToChange;
        private object commParamVal;
        private int commandType;

        /// <summary>
        /// Default constructor which prepares the empty precondition and response lists.
        /// </summary>
        /// <remarks>
        /// Request ID is initialized as zero.
        /// </remarks>
        public Request()
        {
            preconditionList = new List<RequestPrecondition>();
            responsesExpectedList = new List<RequestResponse>();
        }

        /// <summary>
        /// Constructor with all values specified.
        /// </summary>
        /// <param name="reqID">The requests identification number.</param>
        /// <param name="givenSendTimeout">Send timeout interval in milliseconds.</param>
        /// <param name="givenReceiveTimeout">Receive timeout interval in milliseconds.</param>
        /// <param name="command">Complete string of command text to send to the radio.</param>
        public Request(int reqID, int givenSendTimeout, int givenReceiveTimeout, string command)
        {
            id = reqID;
            sendTimeout = givenSendTimeout;
            receiveTimeout = givenReceiveTimeout;
            commandText = command;

            preconditionList = new List<RequestPrecondition>();
            responsesExpectedList = new List<RequestResponse>();
        }

        /// <summary>
        /// Copy constructor that takes the members of a given request and 
        /// duplicates them into a new member.
        /// </summary>
        /// <param name="other">The Request to copy the data from.</param>
        public Request(Request other)
        {
            id = other.id;
            sendTimeout = other.sendTimeout;
            receiveTimeout = other.receiveTimeout;
            numRetries = other.numRetries;
            commandText = other.commandText;
            engineOverride = other.engineOverride;
            // Only the two lists are new; the RequestPrecondition and RequestResponse objects in
            // them are shared with the source, so changing one of those objects affects both
            // requests.
            preconditionList = new List<RequestPrecondition>(other.preconditionList);
            responsesExpectedList = new List<RequestResponse>(other.responsesExpectedList);
            displayName = other.displayName;
            isCommsLossIsOKForThisRequest = other.isCommsLossIsOKForThisRequest;
            useNewline = other.useNewline;
            scaleTimeout = other.scaleTimeout;
            useXModem = other.useXModem;
            // The received response and the comm-param change fields (change flag, parameter ID
            // and value) are not copied, so a copy starts with those fields at their defaults and
            // NextRequestID returns EndID until a response is assigned.
            commandType = other.commandType;
        }

        /// <summary>
        /// Constructs a request using the provided xml structure.
        /// </summary>
        /// <param name="requestNode">
        /// The xml node that contains the structure to use to build the
        /// request.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// This exception is thrown if the <c>requestNode</c> is 
        /// <see langword="null"/>.
        /// </exception>
        public Request( XmlNode requestNode )
        {
            preconditionList = new List<RequestPrecondition>();
            responsesExpectedList = new List<RequestResponse>();
            FromXML( requestNode );
        }

        /// <summary>
        /// Adds a precondition to the request using the precondition
        /// object.
        /// </summary>
        /// <param name="precondition">
        /// The precondition to add to the request.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// This exception is thrown if the <c>precondition</c> is 
        /// <see langword="null"/>.
        /// </exception>
        public void AddPrecondition( RequestPrecondition precondition )
        {
            if ( precondition == null )
            {
                throw new ArgumentNullException( "The precondition can not be null." );
            }

            preconditionList.Add( precondition );
        }

        /// <summary>
        /// Adds a response to the request using the response
        /// object.
        /// </summary>
        /// <param name="response">
        /// The response to add to the request.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// This exception is thrown if the <c>response</c> is 
        /// <see langword="null"/>.
        /// </exception>
        public void AddResponse( RequestResponse response )
        {
            if ( response == null )
            {
                throw new ArgumentNullException( "The response can not be null." );
            }

            responsesExpectedList.Add( response );
        }

        /// <summary>Id number of this request (unique)</summary>
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// List of precondition(s) to be met before sending the command
        /// </summary>
        public IEnumerator<RequestPrecondition> Preconditions
        {
            get
            {
                // A fresh enumerator is returned on each read. The caller must call MoveNext
                // before the first Current.
                return preconditionList.GetEnumerator();
            }
        }

        /// <summary>
        /// Millisecond interval to wait before sending response on serial port.
        /// </summary>
        public int SendTimeout
        {
            get
            {
                return sendTimeout;
            }
            set
            {
                sendTimeout = value;
            }
        }

        /// <summary>
        /// Millisecond interval to wait for response to expected answer.
        /// </summary>
        public int ReceiveTimeout
        {
            get
            {
                return receiveTimeout;
            }
            set
            {
                receiveTimeout = value;
            }
        }

        /// <summary>
        /// The command to send to the radio.
        /// </summary>
        public string Command
        {
            get
            {
                return commandText;
            }
            set
            {
                commandText = value;
            }
        }

        /// <summary>
        /// Access to what we're expecting as a response
        /// </summary>
        public List<RequestResponse> Responses
        {
            get
            {
                // When the list is null or empty a new empty list is returned, so anything added
                // to that returned list is lost. Use AddResponse to add to the request itself.
                if ( responsesExpectedList == null || responsesExpectedList.Count == 0 )
                    return new List<RequestResponse>();
                return responsesExpectedList;
            }
            set             
            {
                responsesExpectedList = value;
            }
        }

        /// <summary>An id value for an end state</summary>
        public static int EndID
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Return the Request ID that should be gone to next or treated as
        /// end of chain flag (id = -1).
        /// </summary>
        public int NextRequestID
        {
            get
            {
                int id = EndID;
                // If no response has been received, the chain ends here (EndID, -1). Otherwise the
                // received response's RequestID chooses the next request.
                if ( receivedResponse != null )
                    id = receivedResponse.RequestID;
                return id;
            }
        }

        /// <summary>
        /// Returns or sets the request name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Returns or sets the response we got from the radio for processing.
        /// </summary>
        public RequestResponse RXdResponse
        {
            get
            {
                return receivedResponse;
            }
            set
            {
                receivedResponse = value;
            }
        }

        /// <summary>
        /// Returns or sets the flag telling whether comms loss is OK or not
        /// in this particular request.
        /// </summary>
        public bool CommsLossIsOKForThisRequest
        {
            get
            {
                return isCommsLossIsOKForThisRequest;
            }
            set
            {
                isCommsLossIsOKForThisRequest = value;
            }
        }

        /// <summary>
        /// Accessor for the number of times this request should
        /// be retried in the case that it doesn't immediately succeed.
        /// A zero retry would mean only one attempt is made at
        /// execution of the request (i.e. no retry).
        /// </summary>
        public uint Retries
        {
            get
            {
                return numRetries;
            }
            set
            {
                numRetries = value;
            }
        }

        /// <summary>
        /// Accessor for the flag that indicates whether the
        /// comm params are going to change. This extra option 
        /// is needed to indicate a baud or parity change regardless
        /// of whether the new params are same as the old params.
        /// </summary>
        public bool CommParamChange
        {
            get
            {
                return willCommParamChange;
            }
            set
            {
                willCommParamChange = value;
            }
        }

        /// <summary>
        /// Accessor for the command param to be modified.
        /// </summary>
        public TransportParams CommParamID
        {
            get
            {
                return commParamIDToChange;
            }
            set
            {
                commParamIDToChange = value;
            }
        }

        /// <summary>
        /// Accessor for the value to set the parameter identified by
        /// CommParamID to.
        /// </summary>
        public object CommParamVal
        {
            get
            {
                return commParamVal;
            }
            set
            {
                commParamVal = value;
            }
        }

        /// <summary>
        /// Accessor to set flag to show that this request is an XModemRequest.
        /// </summary>
        public bool UseXModem
        {
            get
            {
                return useXModem;
            }
            set
            {
                useXModem = value;
            }
        }

        /// <summary>
        /// Accessor for the engine override that this particular request is using.
        /// </summary>
        public string EngineOverride
        {
            get
            {
                return engineOverride;
            }
            set
            {

                engineOverride = value;
            }
        }

        /// <summary>
        /// Accessor for the flag that indicates whether the
        /// request timeout is scaled by the estimated request
        /// processing time.
        /// </summary>
        public bool ScaleTimeout
        {
            get
            {
                return scaleTimeout;
            }
            set
            {
                scaleTimeout = value;
            }
        }

        /// <summary>
        /// Accessor for the flag that indicates whether we should have a newline
        /// after the command or not.
        /// Note the assumption is that this applies when the UseXModem flag is false.
        /// The XModem flag assumes that the block count will be provided by the
        /// calling method-if set. This is added here to make the python scripts
        /// WAY simpler because it means that each script does not need to append
        /// the carriage return unless it wants to overrule the default.
        /// </summary>
        public bool UseNewline
        {
            get
            {
                return useNewline;
            }
            set
            {
                useNewline = value;
            }
        }
        /// <summary>
        /// Accessor to get command type for multiple command reset
        /// </summary>
        public int CommandType
        {
            get
            {
                return commandType;
            }
            set
            {
                commandType = value;
            }
        }

        /// <summary>
        /// Populates the request based on the provided xml node.
        /// </summary>
        /// <param name="requestNode">
        /// The xml node that contains the structure to use to build the
        /// request.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// This exception is thrown if the <c>requestNode</c> is 
        /// <see langword="null"/>.
        /// </exception>
        public void FromXML( XmlNode requestNode )
        {
            if ( requestNode == null )
            {
                throw new ArgumentNullException();
            }

            //Get the attributes of the request node
            XmlAttributeCollection attributes = requestNode.Attributes;

            // The ID and DisplayName attributes are required. If either is missing, indexing the
            // collection returns null and reading Value throws, and a non-numeric ID makes
            // int.Parse throw.
            id = int.Parse( attributes[xmlATTRID].Value );
            displayName = attributes[xmlATTRDisplayName].Value;

            //Preconditions
            XmlNode preconditionsNode = requestNode.SelectSingleNode( xmlNodePreconditions );

            //Get a list of all the precondition nodes/blocks
            XmlNodeList preconditionList = preconditionsNode.SelectNodes( "Precondition" );

            RequestPrecondition precondition;
            foreach ( XmlNode child in preconditionList )
            {
                precondition = new RequestPrecondition( child );
                // Parsed preconditions are appended to the list the request already holds, so
                // calling FromXML on a request that already has data adds to those preconditions.
                AddPrecondition( precondition );
            }

            //send timeout
            XmlNode sendTimeoutNode = requestNode.SelectSingleNode( xmlNodeSendTimeout );
            if ( sendTimeoutNode != null )
            {
                // TryParse writes 0 to the field when the text is not a valid integer, so bad text
                // gives a zero timeout rather than the 3000 ms default. A missing element keeps
                // the current value.
                int.TryParse( sendTimeoutNode.InnerText, out sendTimeout );
            }

            //receive timeout
            XmlNode receiveTimeoutNode = requestNode.SelectSingleNode( xmlNodeReceiveTimeout );
            if ( receiveTimeoutNode != null )
            {
                // As with the send timeout, invalid text sets this to 0, and a missing element
                // keeps the current value.
                int.TryParse( receiveTimeoutNode.InnerText, out receiveTimeout );

                attributes = receiveTimeoutNode.Attributes;

                // CommsLossAllowed is required whenever ReceiveTimeout is present. If it is
                // missing or is not "True"/"False", reading it throws.
                isCommsLossIsOKForThisRequest = bool.Parse( attributes[xmlATTRCommsLossAllowed].Value );

                //Scale timeout is optional, so don't assume it is here.
                XmlAttribute scaleTimeoutAttrib = receiveTimeoutNode.Attributes[xmlATTRScaleTimeout];
                if ( scaleTimeoutAttrib != null )
                {
                    // Any value other than a case-insensitive "true" is read as false.
                    scaleTimeout = scaleTimeoutAttrib.Value.ToLower() == "true";
                }
            }

            //number of retries
            XmlNode retriesNode = requestNode.SelectSingleNode( xmlNodeRetries );
            if ( retriesNode != null )
            {
                // Retries must be a non-negative integer when present. A negative or non-numeric
                // value makes uint.Parse throw.
                numRetries = uint.Parse( retriesNode.InnerText );
            }

            //command
            XmlNode command = requestNode.SelectSingleNode( xmlNodeCommand );
            // The Command element is required. If it is missing, command is null and this line
            // throws.
            commandText = command.InnerText;

            XmlAttribute useNewlineAttrib = command.Attributes[xmlATTRUseNewline];
            if ( useNewlineAttrib != null )
            {
                // When the attribute is absent, the current value stays (true for a new request).
                // Any text other than "true" turns the newline off.
                useNewline = useNewlineAttrib.Value.ToLower() == "true";
            }

            //Using the XModem flag means that the command text portion of the input
            //must ONLY include the 'command' itself. i.e. don't include any 'block'
            //stuff...the calling script should take care of that. (bug 64).
            XmlAttribute useXModemAttrib = requestNode.Attributes[xmlATTRUseXModem];
            if ( useXModemAttrib != null )
            {
                useXModem = useXModemAttrib.Value.ToLower() == "true";
            }

            //engine override
            engineOverride = "";
            XmlNode engineOverrideNode = requestNode.SelectSingleNode( xmlNodeEngineOverride );
            if ( engineOverrideNode != null )
            {
                engineOverride = engineOverrideNode.InnerText;
            }

            XmlNode responsesNode = requestNode.SelectSingleNode( xmlNodeResonses );
            //each response
            XmlNodeList responseList = responsesNode.SelectNodes( "Response" );
            RequestResponse response;
            foreach ( XmlNode child in responseList )
            {
                response = new RequestResponse( child );
                // As with preconditions, responses are appended to any already held. If Responses
                // was set to null, this Add throws.
                AddResponse( response );
            }

            //received response  - optional
            XmlNode receivedResponseNode = requestNode.SelectSingleNode( xmlNodeReceivedResponse );
            if ( receivedResponseNode != null )
            {
                //each response -- using GetChildNodeByTagName has crereaded 
                //RXLogic issues...so just grabbing the first child should be
                //good enough.
                XmlNode rxNode = receivedResponseNode.SelectSingleNode( "Response" );
                if ( rxNode != null )
                {
                    // Only the first Response under ReceivedResponse is used. If the element is
                    // empty, any received response already held is kept.
                    receivedResponse = new RequestResponse( rxNode );
                }
            }

            XmlNode commandTypeNode = requestNode.SelectSingleNode( xmlNodeCommandType );
            if ( commandTypeNode != null )
            {
                // CommandType is optional, but when present it must be an integer, or int.Parse
                // throws.
                commandType = int.Parse( commandTypeNode.InnerText );
            }
        }

        /// <summary>
        /// Returns an xml node that represents the object that called it.
        /// This can be considered a deep clone that exports the data
        /// that the request holds to the xml format.
        /// </summary>
        /// <remarks>
        /// The document is used to generate the xml node.  Although 
        /// initially returned a node, the document 
        /// <see cref="XmlDocument.CreateAttribute(string)">attribute</see> and
        /// <see cref="XmlDocument.CreateElement(string)">element</see> 
        /// factory functions causes an
        ///  association to the document are created.
        /// </remarks>
        /// <param name="doc">
        /// The document that is used to generate the xml node.
        /// </param>
        /// <returns>The requests data as an xml node.</returns>
        public XmlNode ToXml( XmlDocument doc )
        {
            XmlNode retNode = doc.CreateElement( xmlNodeRequest );

            XmlAttribute attrib = doc.CreateAttribute( xmlATTRID );
            attrib.Value = id.ToString();
            // ID and DisplayName are written as attributes because FromXML reads them that way and
            // requires both. A null displayName gives an attribute with empty text.
            retNode.Attributes.Append( attrib );

            XmlAttribute attribDisplayName = doc.CreateAttribute( xmlATTRDisplayName );
            attribDisplayName.Value = displayName;
            retNode.Attributes.Append( attribDisplayName );

            //wrap all preconditions in the wrapper element
            XmlElement preconditions = doc.CreateElement( xmlNodePreconditions);

            //each precondition
            foreach ( RequestPrecondition precon in preconditionList )
            {
                preconditions.AppendChild( precon.ToXml( doc ) );
            }

            // The Preconditions wrapper is always written, even with no children, because FromXML
            // requires it to exist.
            retNode.AppendChild( preconditions );

            //send timeout
            XmlElement sendTimeoutNode = doc.CreateElement( xmlNodeSendTimeout );
            sendTimeoutNode.InnerText = sendTimeout.ToString();
            
            //receive timeout
            XmlElement receiveTimeoutNode = doc.CreateElement( xmlNodeReceiveTimeout );
            receiveTimeoutNode.InnerText = receiveTimeout.ToString();
            
            XmlAttribute canCommsLoss = doc.CreateAttribute( xmlATTRCommsLossAllowed );
            // bool.ToString gives "True"/"False". bool.Parse accepts these on read, so the
            // capitalization does not matter.
            canCommsLoss.Value = isCommsLossIsOKForThisRequest.ToString();
            receiveTimeoutNode.Attributes.Append( canCommsLoss );

            //scale timeout - this defaults to 'true' (i.e. scaled) if not present.
            //So only saved on XML when it is 'false'.
            if ( !scaleTimeout )
            {
                attribDisplayName = doc.CreateAttribute( xmlATTRScaleTimeout );
                attribDisplayName.Value = scaleTimeout.ToString().ToLower();
                receiveTimeoutNode.Attributes.Append( attribDisplayName );
            }

            // Both timeouts are always written, so the send and receive values round-trip even
            // when they are 0.
            retNode.AppendChild( sendTimeoutNode );
            retNode.AppendChild( receiveTimeoutNode );

            //retries
            XmlElement retriesNode = doc.CreateElement( xmlNodeRetries );
            retriesNode.InnerText = numRetries.ToString();
            retNode.AppendChild( retriesNode );

            //command
            XmlElement commandNode = doc.CreateElement( xmlNodeCommand );
            commandNode.InnerText = commandText;
            retNode.AppendChild( commandNode );

            //newline - this defaults to true if not present. only save on XML when
            //it is 'false'.
            if ( !useNewline )
            {
                attribDisplayName = doc.CreateAttribute( xmlATTRUseNewline );
                attribDisplayName.Value = useNewline.ToString().ToLower();
                commandNode.Attributes.Append( attribDisplayName );
            }

            //XModem flag - this defaults to false if not present. only save on XML when
            //it is 'true'.
            if ( useXModem )
            {
                attribDisplayName = doc.CreateAttribute( xmlATTRUseXModem );
                attribDisplayName.Value = useXModem.ToString().ToLower();
                retNode.Attributes.Append( attribDisplayName );
            }

            //engine override
            if(!String.IsNullOrEmpty(engineOverride))
            {
                XmlElement engineOverrideNode = doc.CreateElement(xmlNodeEngineOverride);
                engineOverrideNode.InnerText = engineOverride;
                retNode.AppendChild(engineOverrideNode);
            }

            XmlNode responsesNodes = doc.CreateElement( xmlNodeResonses );

            // This loop uses the field directly, not the Responses property. If Responses was set
            // to null, this throws.
            foreach( RequestResponse response in responsesExpectedList )
            {
                responsesNodes.AppendChild( response.ToXml( doc ) );
            }

            // Responses is always written, even when empty, because FromXML requires the element.
            retNode.AppendChild( responsesNodes );

            //received response - always save, even if empty.
            XmlNode receivedResponseNode = doc.CreateElement( xmlNodeReceivedResponse );

            if ( receivedResponse != null )
            {
                receivedResponseNode.AppendChild( receivedResponse.ToXml( doc ) );
            }

            // ReceivedResponse is always written, even when empty. FromXML treats an empty one as
            // "no response", so NextRequestID gives EndID.
            retNode.AppendChild( receivedResponseNode );

            //command type
            XmlElement commandTypeNode = doc.CreateElement(xmlNodeCommandType);
            // CommandType is always written, so the default 0 survives a round trip as an explicit
            // value.
            commandTypeNode.InnerText = commandType.ToString();
            retNode.AppendChild(commandTypeNode);

            return retNode;
        }
    }
}
