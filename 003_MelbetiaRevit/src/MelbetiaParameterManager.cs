using System.Collections.Generic;

namespace Melbetia.Revit
{
    /// <summary>
    /// The shared parameter file and the bindings to make from it.
    /// </summary>
    public class MelbetiaParameterManager
    {
        public MelbetiaParameterManager(string sharedParametersFilePath)
        {
            SharedParametersFilePath = sharedParametersFilePath;
        }

        public string SharedParametersFilePath { get; }

        public List<ElementBindingData> ElementBindingDatas { get; } = new List<ElementBindingData>();

        public void Add(ElementBindingData elementBindingData)
        {
            if (elementBindingData != null)
                ElementBindingDatas.Add(elementBindingData);
        }
    }
}
