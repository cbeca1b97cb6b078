/*
 * Contract for creating an instance of T from string-keyed argument pairs.
 */
using System.Collections.Generic;

namespace AccountsBridge.Common.Windsor
{
    public interface IObjectCreator
    {
        #region methods

        T Create<T>(params KeyValuePair<string, object>[] arguments);

        #endregion
    }
}
