/*
 * One alias entry: its call name, display type and numeric ID.
 */
using System;

namespace Jalvelin.MDO
{
    public struct AliasInformation
    {
        public String callname;
        public String displayType;
        public int aliasId;
    }
}
