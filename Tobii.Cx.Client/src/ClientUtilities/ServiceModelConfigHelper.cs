/*
 * Reads the system.serviceModel section of a given configuration to find client endpoints and
 * build their WCF binding and address. A caller first picks an endpoint by name or by contract
 * type, then passes it to GetClientBinding, which creates a binding of the named kind and applies
 * any named binding configuration, and to GetClientEndpointAddress. Endpoint and binding lookups
 * return null when nothing matches, while GetClientBinding throws instead.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Configuration = System.Configuration.Configuration;

namespace Tobii.Cx.Client.ClientUtilities
{
    /// <summary>
    /// A class to help with reading client endpoints and bindings from the service model configuration.
    /// </summary>
    public class ServiceModelConfigHelper
    {
        #region Private members

        private readonly ServiceModelSectionGroup _serviceModel;

        #endregion

        #region Constructors

        public ServiceModelConfigHelper(Configuration configuration)
        {
            // The section group is read once here, and every lookup below works on this cached
            // group.
            _serviceModel = (ServiceModelSectionGroup)configuration.SectionGroups["system.serviceModel"];
        }

        #endregion

        #region Public API

        public Binding GetClientBinding(ChannelEndpointElement endpoint)
        {
            // Starts from a binding with default settings, which the named configuration, if any,
            // then overwrites.
            Binding binding = GetBinding(endpoint.Binding);
            if (binding == null) {
                throw new Exception(string.Format(@"Couldn't get the binding with name '{0}' for client endpoint with name '{1}' and contract '{2}'.",
                    endpoint.Binding,
                    endpoint.Name,
                    endpoint.Contract));
            }

            // Should we try to apply binding configuration.
            if (!string.IsNullOrEmpty(endpoint.BindingConfiguration))
            {
                IBindingConfigurationElement element = GetBindingConfiguration(endpoint.Binding,
                    endpoint.BindingConfiguration);
                
                if (element == null)
                {
                    throw new Exception(
                        string.Format(
                            @"Couldn't get the binding configuration with name '{0}' for client endpoint with name '{1}' and contract '{2}'.",
                            endpoint.BindingConfiguration,
                            endpoint.Name,
                            endpoint.Contract));
                }
                
                // Copies the configured element's settings onto the new instance, so an endpoint
                // without a binding configuration keeps the defaults.
                element.ApplyConfiguration(binding);
            }

            return binding;
        }

        public Binding GetBinding(string bindingName)
        {
            BindingCollectionElement bindings = _serviceModel.Bindings[bindingName];
            // BindingType is created through its parameterless constructor; for example, the name
            // netTcpBinding yields a NetTcpBinding with default values.
            return bindings != null ? (Binding)Activator.CreateInstance(bindings.BindingType) : null;
        }

        public EndpointAddress GetClientEndpointAddress(ChannelEndpointElement endpoint)
        {
            return new EndpointAddress(endpoint.Address);
        }

        public ChannelEndpointElement GetClientEndpoint(string endpointName)
        {
            foreach (ChannelEndpointElement endpoint in _serviceModel.Client.Endpoints)
            {
                // The first endpoint with an exactly equal name wins, so later duplicates are
                // never reached.
                if (endpoint.Name == endpointName)
                {
                    return endpoint;
                }
            }

            return null;
        }

        public ChannelEndpointElement GetClientEndpoint(Type contract)
        {
            foreach (ChannelEndpointElement endpoint in _serviceModel.Client.Endpoints)
            {
                // A contract matches by its full name text or by resolving to the same Type; any
                // exception while resolving or comparing, such as type being null for a name that
                // can't be resolved, skips that endpoint instead of ending the search.
                try
                {
                    Type type = Type.GetType(endpoint.Contract);
                    if (endpoint.Contract == contract.FullName || type.Equals(contract))
                    {
                        return endpoint;
                    }
                }
                catch
                {
                    // ignore
                }
            }

            return null;
        }

        #endregion

        #region Private members

        private IBindingConfigurationElement GetBindingConfiguration(string bindingName, string configurationName)
        {
            // GetClientBinding calls this only after GetBinding found the same binding name, so
            // the collection lookup is present there.
            foreach (IBindingConfigurationElement configuration in _serviceModel.Bindings[bindingName].ConfiguredBindings)
            {
                if (configuration.Name == configurationName)
                {
                    return configuration;
                }
            }

            return null;
        }

        #endregion
    }
}
