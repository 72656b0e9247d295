/*
 * Builds a name-to-value map for the listed parameters that the system has, leaving out blank
 * names and absent parameters. A null system or a null name list gives null.
 */
using SAM.Core;
using System.Collections.Generic;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        public static Dictionary<string, object> Values(this FentedorSystem fentedorSystem, IEnumerable<string> parameterNames)
        {
            if (fentedorSystem == null || parameterNames == null)
            {
                return null;
            }

            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (string parameterName in parameterNames)
            {
                if (string.IsNullOrWhiteSpace(parameterName))
                {
                    continue;
                }

                if (fentedorSystem.TryGetParameterValue<object>(parameterName, out object value))
                {
                    // This uses indexer assignment, so a name listed twice sets the same key again
                    // instead of throwing.
                    result[parameterName] = value;
                }
            }

            return result;
        }
    }
}
