/*
 * A form contract with settable connection parameters and a settable IConnectionInfo.
 */
using System.Collections.Specialized;
using MISATOR.Core.Interfaces;

namespace MISATOR.UI
{
    public interface IConnectionForm
    {
        ListDictionary Parameters { get; set;}
        IConnectionInfo ConnectionInfo { get; set; }
    }
}
