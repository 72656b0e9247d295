/*
 * Records a duct by reference and name, whether it is connected, and the distinct surface
 * references gathered for it through AddSurfaceReference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melbetia.Core.Obnero
{
    public class ObneroDuctInstance
    {
        private List<string> surfaceReferences;

        public string Reference { get; }
        public string Name { get; }
        public bool IsConnected { get; }

        public ObneroDuctInstance(string reference, string name, bool isConnected)
        {
            Reference = reference;
            Name = name;
            IsConnected = isConnected;
        }

        public bool AddSurfaceReference(string reference)
        {
            // Blank references are refused; a repeated reference returns true without being added,
            // so each reference is kept once, compared case-sensitively.
            if(string.IsNullOrWhiteSpace(reference))
            {
                return false;
            }

            if(surfaceReferences == null)
            {
                surfaceReferences = new List<string>();
            }

            if(surfaceReferences.Contains(reference))
            {
                return true;
            }

            surfaceReferences.Add(reference);
            return true;
        }

        public List<string> SurfaceReferences
        {
            get
            {
                // Null until the first reference is added; otherwise a copy.
                return surfaceReferences == null ? null : new List<string>(surfaceReferences);
            }
        }
    }

}
