/*
 * Plain record for one VST3 class as VST3Reader lists it. Tag carries any object a caller
 * attaches.
 */
using System;

namespace PriraBexLib
{
    public class VST3ClassInfo
    {
        public string Vendor;
        public string Version;
        public string SubCategorie;
        public string Name;
        public string ClassId;
        public string ID;
        public bool effFlagsHasEditor;
        public bool effFlagsCanReplacing;
        public bool effFlagsProgramChunks;

        public object Tag;
    }
}
