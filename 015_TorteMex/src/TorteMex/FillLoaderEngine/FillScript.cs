/*
 * Keeps a script of Request objects keyed by their ID and writes them to or reads them from a
 * single FillScript XML element. The ID chosen as StartRequestID is where command searches begin.
 * Each search follows Success responses from one request to the next until it reaches
 * Request.EndID. The constructor and FromXml both make sure a request with Request.EndID is
 * present, so a script always has its terminal entry.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TorteMex.FillLoaderEngine
{
    public class FillScript : IFillScript
    {
        protected const string xmlNodeFillScript = "FillScript";

        /// <summary>
        /// One Request per ID. AddRequest uses Dictionary.Add, so adding a second request with an
        /// ID already present throws ArgumentException.
        /// </summary>
        private Dictionary<int, Request> requestDictionary;
        private int startReqID;
        private int abortEntryPointID;

        public FillScript()
        {
            requestDictionary = new Dictionary<int, Request>();

            startReqID = 1;
            // The abort entry point starts at the terminal request until a caller sets
            // AbortEntryPoint.
            abortEntryPointID = Request.EndID;

            // Seeds the terminal request. The public GetRequestByCommandText still needs a request
            // whose ID equals StartRequestID (1 here); without one, the lookup throws
            // KeyNotFoundException.
            Request req = new Request(Request.EndID, 1, 1, "");
            AddRequest(req);
        }

        public void AddRequest(Request newReq)
        {
            requestDictionary.Add(newReq.ID, newReq);
        }

        public void SetEngineOverride(IFillEngine fillEngine)
        {
            // Every request gets the engine's name, including the seeded terminal request.
            foreach (Request req in requestDictionary.Values)
            {
                req.EngineOverride = fillEngine.Name;
            }
        }

        public XmlNode ToXml(XmlDocument doc)
        {
            XmlNode rootNode = doc.CreateElement(xmlNodeFillScript);

            // Child order follows the dictionary's enumeration, not the order of the steps through
            // the script.
            foreach (Request req in requestDictionary.Values)
            {
                rootNode.AppendChild(req.ToXml(doc));
            }

            return rootNode;
        }

        public void FromXml(XmlNode rootNode)
        {
            // Clearing first makes this call replace the script. It also drops the terminal
            // request, which is added back below when the XML lacks one.
            requestDictionary.Clear();
            XmlNodeList requests = rootNode.ChildNodes;

            foreach (XmlNode req in requests)
            {
                Request newReq = new Request(req);
                AddRequest(newReq);
            }

            if (!requestDictionary.ContainsKey(Request.EndID))
            {
                Request req = new Request(Request.EndID, 1, 1, "");
                AddRequest(req);
            }
        }

        public Request GetRequestByID(int nReqID)
        {
            // Throws KeyNotFoundException for an unknown ID, both here and when a Success response
            // points at an ID that is not in the script.
            return requestDictionary[nReqID];
        }

        public Request GetRequestByCommandText(string command)
        {
            return GetRequestByCommandText(command, GetRequestByID(startReqID));
        }

        private Request GetRequestByCommandText(string command, Request request)
        {
            return GetRequestByCommandText(command, request, new List<int>());
        }

        /// <summary>
        /// Depth-first search along Success transitions. visitedIds stops cycles, so a script in
        /// which 1 goes to 2 and 2 goes back to 1 ends after both requests are checked. The command
        /// comparison is case-insensitive through ToLower. The first match found in response order
        /// is returned; null means no request reachable from the start has that command.
        /// </summary>
        private Request GetRequestByCommandText(string command, Request request, List<int> visitedIds)
        {
            Request req = null;

            bool alreadyVisited = visitedIds.Contains(request.ID);
            if (!alreadyVisited)
            {
                visitedIds.Add(request.ID);
                if (request.Command.ToLower() == command.ToLower())
                {
                    req = request;
                }
                else
                {
                    foreach (RequestResponse response in request.Responses)
                    {
                        if (response.Type == ResponseType.Success)
                        {
                            // Transitions to the terminal request are not followed, so the
                            // terminal request's own command is never matched by this search.
                            if (response.RequestID == Request.EndID)
                            {
                                req = null;
                            }
                            else
                            {
                                req = GetRequestByCommandText(command, GetRequestByID(response.RequestID), visitedIds);
                                if (req != null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return req;
        }

        public IEnumerator<KeyValuePair<int, Request>> GetEnumerator()
        {
            // Hands out the dictionary's own enumerator, so calling AddRequest or FromXml while it
            // is in use makes it throw on the next MoveNext.
            return requestDictionary.GetEnumerator();
        }

        public int NumberOfRequests
        {
            get
            {
                return requestDictionary.Count;
            }
        }

        public int StartRequestID
        {
            get
            {
                return startReqID;
            }
            set
            {
                startReqID = value;
            }
        }

        public int AbortEntryPoint
        {
            get
            {
                return abortEntryPointID;
            }
            set
            {
                abortEntryPointID = value;
            }
        }
    }
}
