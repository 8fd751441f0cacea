// Stand-in for the Industry Model application's services: found by the type they serve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Forms
{
    public class ServiceList : List<object>
    {
        /// <summary>The service that is a T; null when there is none.</summary>
        public T GetService<T>() where T : class => this.OfType<T>().FirstOrDefault();

        /// <summary>The service that is of that type; null when there is none.</summary>
        public object GetService(Type serviceType) => this.FirstOrDefault(serviceType.IsInstanceOfType);

        public void RegisterService(object service) => Add(service);

        public void DeregisterService(object service) => Remove(service);
    }
}
