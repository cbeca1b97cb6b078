using System.Collections.Generic;
using Castle.MicroKernel;
using Castle.Windsor;

namespace AccountsBridge.Common.Windsor
{
    public class ObjectCreator : IObjectCreator
    {
        private readonly IWindsorContainer _windsorContainer;

        public ObjectCreator(IWindsorContainer windsorContainer)
        {
            _windsorContainer = windsorContainer;
        }

        #region public methods

        public T Create<T>(params KeyValuePair<string, object>[] arguments)
        {
            // Arguments go to the container by name. A T that is not registered fails inside the
            // container, not here.
            return _windsorContainer.Resolve<T>(Arguments.FromNamed(arguments));
        }

        #endregion
    }
}
