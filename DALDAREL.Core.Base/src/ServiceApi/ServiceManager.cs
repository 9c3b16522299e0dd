/*
 * Keeps a process-wide registry of services and finds them, using .NET Remoting to share them
 * between processes. Initialize starts the built-in core services and reads the application
 * configuration from the config tree. It then opens the configured TCP/HTTP channels, publishes
 * the singleton so peers can reach it, and registers the services listed under /InitialServices.
 * Each service is built as a wrapper plus an implementation and indexed locally by name and by
 * class. Remotely visible services are also published and announced through ServiceRegistered.
 * Peer managers are linked through RegisterServiceManager or RegisterEntryPoints, their published
 * services are cached per peer and kept current through event subscriptions, and GetService
 * searches locally first, then those caches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using DALDAREL.Core.Base.Configuration;

using DALDAREL.Core.Base.Services;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Services.Reporting;
using DALDAREL.Core.Base.Services.Resources;
using DALDAREL.Core.Base.Services.StringParser;
using DALDAREL.Core.Base.ServiceApi.Reports;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.Reporting;
using log4net;
using DALDAREL.Core.Base.Security;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a peer works through a proxy to this instance rather
    /// than a copy. Locally the instance comes from Instance; remotely it is reached under the URI
    /// "ServiceManger".
    /// </summary>
    [Serializable()]
    public class ServiceManager : MarshalByRefObject
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region member variables

        /// <summary>
        /// Backing field for Instance; it stays null until the first access creates the singleton.
        /// </summary>
        private static ServiceManager _manager;
        /// <summary>
        /// Sponsor for the manager itself and for every remotely published service. When their
        /// short Remoting leases run out, it renews them by ten minutes so the objects stay
        /// published.
        /// </summary>
        private readonly ClientSponsor serviceSponsor = new ClientSponsor(TimeSpan.FromMinutes(10));

        /// <summary>
        /// Settings read from /ApplicationConfiguration. The field is null until Initialize runs,
        /// which is why IsServiceHost, ApplicationName, ApplicationVersion and Port each fall back
        /// when it is missing.
        /// </summary>
        private ApplicationConfig _appConfig;

        /// <summary>
        /// Every implementation built by CreateService, kept so UnInitialize can call UnInitialize
        /// on each one.
        /// </summary>
        private readonly List<AbstractServiceImp> createdServices = new List<AbstractServiceImp>();
        /// <summary>
        /// One RemoteManagerInfo per linked peer, keyed by the peer's ObjRef URI, holding that
        /// peer's published services by name and by type.
        /// </summary>
        private readonly Dictionary<string, RemoteManagerInfo> remoteServiceManagerInfos =
            new Dictionary<string, RemoteManagerInfo>();

        /// <summary>
        /// Remote proxies cached per service type after a type lookup succeeds;
        /// GetLastUsedRemoteServiceOfType tries this entry before scanning the peers again.
        /// </summary>
        private readonly Dictionary<string, IServiceWrapper> lastUsedServiceReference = new Dictionary<string, IServiceWrapper>();
        /// <summary>
        /// Linked peer references in registration order, exposed through ServiceManagers so another
        /// manager can join the same set.
        /// </summary>
        private readonly List<ObjRef> remoteServiceManagers = new List<ObjRef>();
        /// <summary>
        /// The same peer references keyed by ObjRef URI, used for the duplicate check and for
        /// removal when a peer announces shutdown.
        /// </summary>
        private readonly Dictionary<string, ObjRef> remoteServiceManagersDict = new Dictionary<string, ObjRef>();
        /// <summary>
        /// Local wrappers by configured service name. Registering the same name again replaces the
        /// earlier entry here.
        /// </summary>
        private readonly Dictionary<String, IServiceWrapper> serviceNameToServiceInstance =
            new Dictionary<String, IServiceWrapper>();
        /// <summary>
        /// Local wrappers grouped by ServiceClass. A repeated name appends again here, so one list
        /// can hold more than one wrapper.
        /// </summary>
        private readonly Dictionary<string, List<IServiceWrapper>> serviceTypeToServiceInstances =
            new Dictionary<string, List<IServiceWrapper>>();
        /// <summary>
        /// The local wrapper last handed out for each type; type lookups return it before searching
        /// serviceTypeToServiceInstances.
        /// </summary>
        private readonly Dictionary<string, IServiceWrapper> lastUsedServiceInstance = new Dictionary<string, IServiceWrapper>();
        /// <summary>
        /// Services this manager publishes to peers, keyed by wrapper type name and service name.
        /// Peers copy this map through Services when they link to this manager.
        /// </summary>
        private readonly Dictionary<ServiceIdentification, ObjRef> remoteVisibleServices = new Dictionary<ServiceIdentification, ObjRef>();

        private List<ServiceConfig> offlineServices = new List<ServiceConfig>();
        /// <summary>
        /// Set only when the object-creation core service is built. Every later service is created
        /// by class name through it, so it must exist before any other registration.
        /// </summary>
        private ObjectCreationService _objectCreator;
        private ConfigTreeService _configTree;
		/// <summary>
		/// Set in Initialize. While it is true, every remote lookup probes a proxy with IsReachable
		/// before returning it, so a dead peer raises an exception there instead of at the caller.
		/// </summary>
		private bool _systemRedundant;
        #endregion

        #region constructor

        /// <summary>
        /// Private, so the only instance is the one created through Instance.
        /// </summary>
        private ServiceManager()
        {
        }

        /// <summary>
        /// Order matters here. Core services are registered before the config tree is read.
        /// Channels are registered before the manager is marshaled, so the resulting ObjRef carries
        /// their URIs. Initial services are registered last, so remotely visible ones can be
        /// published on open channels.
        /// </summary>
        public void Initialize()
        {
            DALDARELEnvironment.Environment.ShowEnvironmentInformation("Initialize ServiceManager");
            StartUpDefaultServices();

            _configTree = new ConfigTreeService();
            // A missing node yields a default, non-host configuration named "[Default]". A node
            // whose Config is not an ApplicationConfig is rejected with WrongConfiguration.
            var appConfigNode = _configTree.Tree.GetNode("/ApplicationConfiguration", false);
            if (appConfigNode == null)
            {
                _appConfig = new ApplicationConfig { ApplicationName = "[Default]", IsServiceHost = false };
            }
            else
            {
                _appConfig = appConfigNode.Config as ApplicationConfig;
                if (_appConfig == null) throw new InitializingException(InitializingException.ExceptionType.WrongConfiguration);
            }

            _systemRedundant = true;

            // Framework exceptions pass through unchanged; anything else is wrapped as an
            // InitializingError with the original as inner exception.
            try
            {
                // Process-wide Remoting lease defaults: leases start at 10 s and are renewed to 10
                // s on each call. The lease manager checks every 10 ms, and sponsors get 30 s to
                // answer a renewal request.
                LifetimeServices.LeaseTime = TimeSpan.FromSeconds(10);
                LifetimeServices.LeaseManagerPollTime = TimeSpan.FromMilliseconds(10);
                LifetimeServices.RenewOnCallTime = TimeSpan.FromSeconds(10);
                LifetimeServices.SponsorshipTimeout = TimeSpan.FromSeconds(30);

                RemotingConfiguration.ApplicationName = _appConfig.ApplicationName;
                // With custom errors off, remote callers receive full exception details rather
                // than a generic error.
                RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;
                CreateChannels();

                // The manager's own first lease is raised to one minute. InitialLeaseTime may only
                // be changed while the lease is still in the Initial state, hence the check.
                ILease lease = InitializeLifetimeService() as ILease;
                if (lease != null && lease.CurrentState == LeaseState.Initial)
                    lease.InitialLeaseTime = TimeSpan.FromMinutes(1);
                // Publishes the singleton under the well-known URI "ServiceManger", the name
                // RegisterServiceManager and GetRemoteServiceManager connect to. The returned
                // ObjRef becomes this manager's identity: it is sent to peers, and its URI is the
                // key they store it under.
                Refernce = RemotingServices.Marshal(Instance, "ServiceManger");

                // Hands the manager's lease to the sponsor, so it is renewed beyond the defaults
                // set above.
                serviceSponsor.Register(this);

                RegisterInitialServices();
            }
            catch (FrameworkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, ex);
            }
        }

        /// <summary>
        /// Calls UnInitialize on each created implementation and ignores its failures, so one
        /// failing service does not stop the rest. It then clears every index and announces the
        /// shutdown to subscribed peers.
        /// </summary>
        public void UnInitialize()
        {
            foreach (var service in createdServices)
            {
                try
                {
                    service.UnInitialize();
                }
                catch (Exception)
                {

                }
            }
            createdServices.Clear();
            remoteServiceManagerInfos.Clear();
            lastUsedServiceReference.Clear();
            remoteServiceManagers.Clear();
            remoteServiceManagersDict.Clear();
            serviceNameToServiceInstance.Clear();
            serviceTypeToServiceInstances.Clear();
            lastUsedServiceInstance.Clear();
            remoteVisibleServices.Clear();

            // Refernce is only set once Initialize has marshaled the manager; without it there is
            // no URI to announce.
            if (Refernce != null)
                OnServiceManagerShutsDown(this, new ServiceManagerShutsDownEventArg(Refernce.URI));
        }

        #endregion

        #region public properties

        /// <summary>
        /// Lazily creates the single manager on first access; every caller, including
        /// StartUpDefaultServices, goes through this property.
        /// </summary>
        public static ServiceManager Instance
        {
            get { return _manager ?? (_manager = new ServiceManager()); }
        }

        /// <summary>
        /// False before Initialize or when the configuration does not mark this process as a host.
        /// </summary>
        public bool IsServiceHost
        {
            get
            {
                if (_appConfig == null) return false;
                else return _appConfig.IsServiceHost;
            }
        }

        /// <summary>
        /// ObjRef of this manager, set in Initialize. Peers key their dictionaries by its URI, and
        /// RegisterServiceManager compares its first channel URI against incoming references.
        /// </summary>
        public ObjRef Refernce { get; set; }

        /// <summary>
        /// Returns the live dictionary. A caller across a Remoting boundary receives it serialized,
        /// so a peer gets a snapshot taken at the time of the call.
        /// </summary>
        public Dictionary<ServiceIdentification, ObjRef> Services
        {
            get { return remoteVisibleServices; }
        }

        /// <summary>
        /// Read by Synchronize on an entry manager. A remote caller likewise receives a serialized
        /// copy of the list.
        /// </summary>
        public List<ObjRef> ServiceManagers
        {
            get { return remoteServiceManagers; }
        }

        public bool Redundant
        {
            get { return _systemRedundant; }
        }

        public string ApplicationName
        {
            get
            {
                if (_appConfig == null) return "";
                else return _appConfig.ApplicationName;
            }
        }

        /// <summary>
        /// Uses the entry assembly's version when there is one. Otherwise it parses the configured
        /// version string, which throws on malformed text. It returns null when neither source
        /// exists, and IsConnectable then rejects the link.
        /// </summary>
        public Version ApplicationVersion
        {
            get
            {
                Assembly entryAssembly = Assembly.GetEntryAssembly();
                if (entryAssembly != null)
                    return entryAssembly.GetName().Version;
                else
                {
                    if (_appConfig == null) return null;

                    string versionString = _appConfig.ApplicationVersion;
                    if (string.IsNullOrEmpty(versionString)) return null;
                    else return new Version(versionString);
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Goes through the RegisterOnStartup check, so a config with RegisterOnStartup false is
        /// skipped without error.
        /// </summary>
        public void RegisterService(ServiceConfig config)
        {
            RegisterService(config, false, false);
        }

        /// <summary>
        /// offline Services can only be registered after all Clients are starting (e.g as a 
        /// reaction on a event)
        /// </summary>
        public void RegisterServiceDelayed(ServiceConfig config)
        {
            // Passing isDelayedRegister true bypasses the RegisterOnStartup check, so the service
            // is created even when that flag is false.
            RegisterService(config, false, true);
        }

        /// <summary>
        /// Connects to the first reachable entry point, then links every manager that entry point
        /// knows, and finally the entry point itself. With no entry points configured,
        /// GetRemoteServiceManager returns null and Synchronize does nothing.
        /// </summary>
        public void RegisterEntryPoints()
        {
            ServiceManager entryServiceManager = GetRemoteServiceManager(_appConfig);
            Synchronize(entryServiceManager);
        }

        /// <summary>
        /// Force selects the search. Local searches only here, Remote only the peer caches, and any
        /// other value searches locally first and falls back to remote. For example, Force=Remote
        /// skips FindServiceLocal entirely. The method never returns null; a failed search throws
        /// ServiceNotFoundException.
        /// </summary>
        public IServiceWrapper GetService(ServiceIdentification serviceId)
        {
            IServiceWrapper localService = null;
            if (serviceId.Force != ServiceIdentification.ForceLocalRemote.Remote)
                localService = FindServiceLocal(serviceId);
            if (serviceId.Force != ServiceIdentification.ForceLocalRemote.Local)
            {
                if (localService == null)
                    localService = FindServiceRemote(serviceId);
            }
            if (localService == null)
                throw new ServiceNotFoundException(serviceId);
            return localService;
        }

        /// <summary>
        /// First channel's private port, or 0 without channels. CreateChannels writes back the port
        /// each channel actually reports, so after Initialize this is the bound port rather than
        /// only the configured one.
        /// </summary>
        public int Port
        {
            get
            {
                if (_appConfig == null || _appConfig.Channels == null || _appConfig.Channels.Count == 0) return 0;
                return _appConfig.Channels[0].Private_Port;
            }
        }

        /// <summary>
        /// Links one peer manager: checks it, connects, verifies versions, caches its services, and
        /// records it. A host then registers itself on the peer so the link runs both ways.
        /// </summary>
        public void RegisterServiceManager(ObjRef serviceManagerReference)
        {
            try
            {
                DALDARELEnvironment.Environment.ShowEnvironmentInformation("Register ServiceManager");
                RemoveNonPublicChannelURI(serviceManagerReference);
                // A reference whose first channel URI equals this manager's own is ignored, so a
                // manager never links to itself, for example when a peer's list echoes it back.
                if (GetChannelURI(serviceManagerReference) == GetChannelURI(Refernce)) return;

                // A peer already linked is skipped, which also ends the two-way registration
                // started below.
                if (IsServiceManagerRegistered(serviceManagerReference)) return;

                // Every manager is marshaled as "ServiceManger", so unmarshaling the reference gives the
                // local one; the peer is reached by its channel URL instead.
                string channelURI = GetChannelURI(serviceManagerReference);
                ServiceManager remoteServiceManager = (string.IsNullOrEmpty(channelURI)
                    ? RemotingServices.Unmarshal(serviceManagerReference)
                    : RemotingServices.Connect(typeof(ServiceManager), channelURI + "/ServiceManger")) as ServiceManager;
                if (remoteServiceManager == null)
                {
                    throw new ServiceApiException(ServiceApiException.ExceptionType.ObjectRefWrongType);
                }
                // The version check runs before any state changes, so a peer that fails it is
                // never cached or recorded.
                remoteServiceManager.IsConnectable(ApplicationVersion);
                // Caches the peer's current services and subscribes to its registration and
                // shutdown events.
                AddRemoteServiceManagerInfo(remoteServiceManager);
                remoteServiceManagersDict[serviceManagerReference.URI] = serviceManagerReference;
                remoteServiceManagers.Add(serviceManagerReference);
                // The peer's own call back into this method returns at the
                // IsServiceManagerRegistered check, because the peer was recorded just above.
                if (_appConfig.IsServiceHost)
                    remoteServiceManager.RegisterServiceManager(Refernce);
            }
            catch (FrameworkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ServiceApiException(ServiceApiException.ExceptionType.RegisterServiceManagerFailed, null, ex);
            }
        }

        /// <summary>
        /// Client and server must share the major version, and the client's minor version must be
        /// at least the server's. Build and revision are not compared. Against server 2.3, client
        /// 2.5 passes, while 2.1 and 3.3 are rejected with ServerVersionNotCompatible. A missing
        /// version on either side also throws.
        /// </summary>
        public bool IsConnectable(Version clientVersion)
        {
            if (clientVersion == null)
                throw new ServiceApiException(ServiceApiException.ExceptionType.MissingClientVersion);

            Version serverVersion = ApplicationVersion;
            if (serverVersion == null)
                throw new ServiceApiException(ServiceApiException.ExceptionType.MissingServerVersion);

            if (clientVersion.Major != serverVersion.Major || clientVersion.Minor < serverVersion.Minor)
                throw new ServiceApiException(ServiceApiException.ExceptionType.ServerVersionNotCompatible,
                    new Dictionary<String, String> { { "clientversion", clientVersion.ToString() }, { "serverversion", serverVersion.ToString() } });
            return true;
        }

        public delegate void ServiceRegisteredEventHandler(object sender, ServiceRegisteredEventArg args);

        /// <summary>
        /// Raised by RegisterServiceRemote for each newly published service. Linked peers subscribe
        /// so their caches pick up services published after the link.
        /// </summary>
        public event ServiceRegisteredEventHandler ServiceRegistered;

        public delegate void ServiceManagerShutsDownEventHandler(object sender, ServiceManagerShutsDownEventArg args);

        public event ServiceManagerShutsDownEventHandler ServiceMangerShutsDown;

        /// <summary>
        /// Exposed as a method so a peer can subscribe through a proxy. The handler's target is the
        /// peer's own manager, so each raise calls back across the channel; passing such delegates
        /// is why the TCP server sink uses TypeFilterLevel.Full.
        /// </summary>
        public void RegisterOnServiceRegistered(ServiceRegisteredEventHandler handler)
        {
            ServiceRegistered += handler;
        }

        public void RegisterOnServiceMangerShutsDown(
            ServiceManagerShutsDownEventHandler handler)
        {
            ServiceMangerShutsDown += handler;
        }

        /// <summary>
        /// Runs when a linked peer publishes a new service. The sender is that peer, and its
        /// reference URI selects the cached info. Events from peers not in
        /// remoteServiceManagerInfos are ignored. The new reference is added under its name,
        /// replacing any earlier one, and appended to its type list.
        /// </summary>
        public void remoteServiceManager_ServiceRegistered(object sender,
                                                           ServiceRegisteredEventArg args)
        {
            ServiceManager serviceManager = sender as ServiceManager;
            if (serviceManager == null) return;

            ObjRef reference = serviceManager.Refernce;
            if (!remoteServiceManagerInfos.ContainsKey(reference.URI)) return;

            RemoteManagerInfo remoteServiceManagerInfo = remoteServiceManagerInfos[reference.URI];
            if (!remoteServiceManagerInfo.ServiceByType.ContainsKey(args.ServiceType))
                remoteServiceManagerInfo.ServiceByType[args.ServiceType] = new List<ObjRef>();

            remoteServiceManagerInfo.ServiceByName[args.ServiceName] = args.ServiceReference;
            remoteServiceManagerInfo.ServiceByType[args.ServiceType].Add(args.ServiceReference);
        }

        /// <summary>
        /// Drops the announcing peer from all three peer indexes. An unknown URI makes the
        /// dictionary indexer throw; OnServiceManagerShutsDown on the raising side catches handler
        /// exceptions.
        /// </summary>
        public void remoteServiceManager_ServiceMangerShutsDown(object sender, ServiceManagerShutsDownEventArg args)
        {
            remoteServiceManagers.Remove(remoteServiceManagersDict[args.URI]);
            remoteServiceManagersDict.Remove(args.URI);
            remoteServiceManagerInfos.Remove(args.URI);
        }

        /// <summary>
        /// Used by StartUpDefaultServices with isStandardService true, which bypasses the
        /// RegisterOnStartup check and logs instead of reporting.
        /// </summary>
        private void RegisterService(ServiceConfig config, bool isStandardService)
        {
            RegisterService(config, isStandardService, false);
        }

        /// <summary>
        /// Null configs and configs without ServiceClass are rejected before anything is created.
        /// </summary>
        private void RegisterService(ServiceConfig config, bool isStandardService, bool isDelayedRegister)
        {
            if (config == null)
                throw new ServiceApiException(ServiceApiException.ExceptionType.ServiceConfigNull);
            if (string.IsNullOrEmpty(config.ServiceClass))
                throw new ServiceApiException(ServiceApiException.ExceptionType.ServiceConfigNameNotSet);

            // Only ordinary registrations check RegisterOnStartup. For example, RegisterService
            // with RegisterOnStartup false returns here, while RegisterServiceDelayed with the
            // same config goes on to create the service.
            if (!isDelayedRegister && !isStandardService && !config.RegisterOnStartup)
                return;

            ReportServiceStartup(config.ServiceName, isStandardService);

            // Creates, indexes locally, then publishes if the config asks for remote visibility;
            // publishing raises ServiceRegistered so linked peers learn of the service.
            IServiceWrapper service = CreateService(config);
            RegisterServiceLocal(config, service);

            if (config.Visible == ServiceConfig.Visiblity.Remote)
                RegisterServiceRemote(config, service);
        }

        #endregion

        #region private methods

        #region initializing

        /// <summary>
        /// Registers the /InitialServices children in repeated passes over their sorted order. A
        /// node whose registration throws ServiceNotFoundException, such as a GetService lookup for
        /// a service listed later, is logged and retried on the next pass. Every pass must complete
        /// at least one node, or initialization fails rather than looping. With order A, B where A
        /// needs B, pass one does B, and pass two does A.
        /// </summary>
        private void RegisterInitialServices()
        {
            DALDARELEnvironment.Environment.ShowEnvironmentInformation("Register initial services");
            ServiceApiReport report = new ServiceApiReport(ServiceApiReport.ReportID.RegisterInitialServices, ReportType.Information, ReportLevel.System);
            ReportUtility.Report(report);
            ConfigTreeService configService = new ConfigTreeService();
            ConfigTreeNode node = configService.Tree.GetNode("/InitialServices", false);
            List<ConfigTreeNode> nodelist = new List<ConfigTreeNode>();
            if (node != null)
            {
                foreach (ConfigTreeNode item in node.SortedChildNodes)
                    nodelist.Add(item);
            }

            do
            {
                List<ConfigTreeNode> createdNodeList = new List<ConfigTreeNode>();
                foreach (ConfigTreeNode item in nodelist)
                {
                    try
                    {
                        var config = item.Config as ServiceConfig;
                        if (config != null)
                        {
                            RegisterService(config);
                        }
                        // Nodes without a ServiceConfig also count as done, so they never block
                        // the loop.
                        createdNodeList.Add(item);
                    }
                    catch (ServiceNotFoundException ex)
                    {
                        Log.Warn("Caught exception. Is being handled: " + ex.GetCompleteErrorText());
                    }
                    catch (InitializingException)
                    {
                        throw;
                    }
                    catch (FrameworkException ex)
                    {
                        throw new InitializingException(InitializingException.ExceptionType.InitializingError, ex);
                    }
                }
                // No progress while nodes remain means the leftover nodes can never succeed.
                if (createdNodeList.Count == 0 && nodelist.Count > 0)
                    throw new InitializingException(InitializingException.ExceptionType.InitializingError);

                foreach (var item in createdNodeList)
                {
                    nodelist.Remove(item);
                }
            } while (nodelist.Count > 0);
        }

        /// <summary>
        /// Matches peers by first channel URI when the reference has channel data. It falls back to
        /// the ObjRef URI only when there is none.
        /// </summary>
        private bool IsServiceManagerRegistered(ObjRef serviceManagerReference)
        {
            string channel = GetChannelURI(serviceManagerReference);
            if (!string.IsNullOrEmpty(channel))
            {
                bool found = false;

                foreach (var kv in remoteServiceManagersDict)
                {
                    if (GetChannelURI(kv.Value) != channel) continue;

                    found = true;
                    break;
                }
                return found;
            }
            return remoteServiceManagersDict.ContainsKey(serviceManagerReference.URI);
        }

        /// <summary>
        /// The ChannelDataStore is taken from the first or second ChannelData slot. References with
        /// no store, or with at most one URI, are left as they are.
        /// </summary>
        private static void RemoveNonPublicChannelURI(ObjRef reference)
        {
            if (reference.ChannelInfo == null) return;

            ChannelDataStore channelDataStore = null;
            if (reference.ChannelInfo.ChannelData.Length != 0 && reference.ChannelInfo.ChannelData[0] is ChannelDataStore)
                channelDataStore = (ChannelDataStore)reference.ChannelInfo.ChannelData[0];
            else if (reference.ChannelInfo.ChannelData.Length > 1 && reference.ChannelInfo.ChannelData[1] is ChannelDataStore)
                channelDataStore = (ChannelDataStore)reference.ChannelInfo.ChannelData[1];

            if (channelDataStore == null) return;
            List<string> channelURI = new List<string>(channelDataStore.ChannelUris);
            if (channelURI.Count <= 1) return;
            channelURI.RemoveAt(0);
            channelDataStore.ChannelUris = channelURI.ToArray();
        }

        /// <summary>
        /// Returns the first URI of the same store RemoveNonPublicChannelURI uses, or an empty
        /// string when there is no channel data, no store, or no URIs.
        /// </summary>
        private static string GetChannelURI(ObjRef reference)
        {
            if (reference.ChannelInfo == null) return "";

            ChannelDataStore channelDataStore = null;
            if (reference.ChannelInfo.ChannelData.Length != 0 && reference.ChannelInfo.ChannelData[0] is ChannelDataStore)
                channelDataStore = (ChannelDataStore)reference.ChannelInfo.ChannelData[0];
            else if (reference.ChannelInfo.ChannelData.Length > 1 && reference.ChannelInfo.ChannelData[1] is ChannelDataStore)
                channelDataStore = (ChannelDataStore)reference.ChannelInfo.ChannelData[1];

            if (channelDataStore == null) return "";
            if (channelDataStore.ChannelUris.Length == 0) return "";
            return channelDataStore.ChannelUris[0];
        }

        /// <summary>
        /// Tries the entry points in order. Activator.GetObject only builds a proxy, so the
        /// IsConnectable call is the first real contact. An unreachable host throws a
        /// non-ServiceApiException and the loop moves on, while a version mismatch throws
        /// ServiceApiException and stops the search. If every entry point fails,
        /// ServerConnectionFailed is thrown; with none configured, the result is null.
        /// </summary>
        private ServiceManager GetRemoteServiceManager(ApplicationConfig appConfig)
        {
            List<EntryPoint> entryPoints = appConfig == null ? null : appConfig.EntryPoints;
            if (entryPoints == null || entryPoints.Count == 0) return null;

            ServiceManager serviceManager = null;
            foreach (EntryPoint entryPoint in entryPoints)
            {
                // The address always uses the tcp scheme and the "ServiceManger" URI, so entry
                // points must point at a peer's TCP channel.
                string remoteAddress = "tcp://" + entryPoint.Host + ":" + entryPoint.Port + "/ServiceManger";
                try
                {
                    serviceManager = Activator.GetObject(typeof(ServiceManager), remoteAddress) as ServiceManager;
                    if (serviceManager != null)
                    {
                        serviceManager.IsConnectable(ApplicationVersion);
                        break;
                    }
                }
                catch (ServiceApiException)
                {
                    throw;
                }
                catch (Exception)
                {
                    serviceManager = null;
                }
            }
            if (serviceManager == null)
                throw new ServiceApiException(ServiceApiException.ExceptionType.ServerConnectionFailed);
            return serviceManager;
        }

        /// <summary>
        /// Links every manager the entry manager knows, then the entry manager itself. The first
        /// failure is reported and rethrown, so the remaining peers are not linked.
        /// </summary>
        private void Synchronize(ServiceManager entryServiceManager)
        {
            if (entryServiceManager == null) return;
            // Read from a remote manager, so this is a serialized copy of its list at this moment.
            List<ObjRef> serviceManagers = entryServiceManager.ServiceManagers;

            foreach (ObjRef serviceManager in serviceManagers)
            {
                try
                {
                    RegisterServiceManager(serviceManager);
                }
                catch (FrameworkException ex)
                {
                    ReportUtility.Report(ex);
                    throw ex;
                }
                catch (Exception ex)
                {
                    ServiceApiException exp = new ServiceApiException(ServiceApiException.ExceptionType.RegisterServiceManagerFailed, null, ex);
                    ReportUtility.Report(exp);
                    throw exp;
                }
            }
            RegisterServiceManager(entryServiceManager.Refernce);
        }

        /// <summary>
        /// Builds fresh info from the peer's published services, replacing any earlier info under
        /// the same URI. It then subscribes to the peer's events so later publications and its
        /// shutdown are mirrored here.
        /// </summary>
        private void AddRemoteServiceManagerInfo(ServiceManager remoteServiceManager)
        {
            RemoteManagerInfo remoteServiceManagerInfo = new RemoteManagerInfo();
            Dictionary<ServiceIdentification, ObjRef> remoteServices = remoteServiceManager.Services;
            foreach (var service in remoteServices)
            {
                ServiceIdentification serviceInfo = service.Key;
                ObjRef serviceRef = service.Value;
                // Leaves only the public channel URI in each service reference, so proxies made
                // from it use the public address.
                RemoveNonPublicChannelURI(serviceRef);
                if (!remoteServiceManagerInfo.ServiceByType.ContainsKey(serviceInfo.Type))
                    remoteServiceManagerInfo.ServiceByType[serviceInfo.Type] = new List<ObjRef>();

                remoteServiceManagerInfo.ServiceByName[serviceInfo.ServiceName] = serviceRef;
                remoteServiceManagerInfo.ServiceByType[serviceInfo.Type].Add(serviceRef);
            }

            // Keyed by the peer's own ObjRef URI, the same key the event handlers look up.
            remoteServiceManagerInfos[remoteServiceManager.Refernce.URI] = remoteServiceManagerInfo;

            remoteServiceManager.RegisterOnServiceRegistered(
                remoteServiceManager_ServiceRegistered);

            remoteServiceManager.RegisterOnServiceMangerShutsDown(
                remoteServiceManager_ServiceMangerShutsDown);
        }

        /// <summary>
        /// Creates and registers one channel per configured ConnectionPoint. It records the port
        /// each channel reports and appends a public URI when a public address is configured.
        /// </summary>
        private void CreateChannels()
        {
            foreach (ConnectionPoint cp in _appConfig.Channels)
            {
                IChannel channel = null;
                if (cp.Channel == ConnectionPoint.ChannelType.TCPChannel)
                {
                    IDictionary tcpProperties = new Hashtable();
                    // Only a service host binds a configured port and address; other processes
                    // create the TCP channel without them.
                    if (_appConfig.IsServiceHost)
                    {
                        tcpProperties["port"] = cp.Private_Port;
                        tcpProperties["bindTo"] = cp.Private_IPAddress;
                    }

                    // Full filter level lets the server deserialize ObjRefs and delegates in
                    // incoming calls, which RegisterServiceManager and the event subscription
                    // methods receive.
                    var sinkProvider = new BinaryServerFormatterSinkProvider
                    {
                        TypeFilterLevel = TypeFilterLevel.Full
                    };

                    channel = new TcpChannel(tcpProperties, null, sinkProvider);
                }
                else if (cp.Channel == ConnectionPoint.ChannelType.HTTPChannel)
                {
                    channel = new HttpChannel(cp.Private_Port);
                }

                // For a channel type other than TCP or HTTP the channel stays null, and so does
                // the store.
                ChannelDataStore cds = ((IChannelReceiver)channel)?.ChannelData as ChannelDataStore;
                if (cds != null && cds.ChannelUris.Length != 0)
                {
                    var uri = new Uri(cds.ChannelUris[0]);
                    // Writes the reported port back into the shared ConnectionPoint; Port reads it
                    // from there.
                    cp.Private_Port = uri.Port;
                    if (!string.IsNullOrEmpty(cp.Public_IPAddress) && cp.Private_Port > 0)
                    {
                        var uris = new List<string>(cds.ChannelUris);
                        var newUri = uris[0].Replace(cp.Private_IPAddress + ":" + cp.Private_Port, cp.Public_IPAddress + ":" + cp.Public_Port);
                        uris.Add(newUri);
                        cds.ChannelUris = uris.ToArray();
                    }
                }
                // Unknown channel types are skipped rather than registered.
                if (channel != null)
                    ChannelServices.RegisterChannel(channel, false);
            }
        }

        /// <summary>
        /// Builds a wrapper and its implementation. Until the object creator exists, only the
        /// object-creation wrapper is accepted and built directly; after that, both classes are
        /// created by name through _objectCreator. The implementation is initialized, attached to
        /// the wrapper's non-public Imp property by reflection, given its config, and tracked for
        /// UnInitialize.
        /// </summary>
        private IServiceWrapper CreateService(ServiceConfig config)
        {
            IServiceWrapper wrapper;
            AbstractServiceImp service;

            if (_objectCreator == null)
            {
                if (config.ServiceClass == typeof(ObjectCreationServiceWrapper).FullName)
                {
                    wrapper = new ObjectCreationServiceWrapper();
                    _objectCreator = new ObjectCreationService();
                    service = new ObjectCreationServiceImp();
                }
                else
                {
                    throw new ServiceApiException(ServiceApiException.ExceptionType.ObjectCreatorNull);
                }
            }
            else
            {
                wrapper = _objectCreator.CreateObject(config.ServiceClass) as IServiceWrapper;
                service = _objectCreator.CreateObject(config.ImplementationClass) as AbstractServiceImp;
            }

            // A missing or non-AbstractServiceImp implementation class is reported with the
            // configured class name.
            if (service == null)
            {
                Dictionary<string, string> param = new Dictionary<string, string> { { "serviceImpClass", config.ImplementationClass } };
                throw new ServiceApiException(ServiceApiException.ExceptionType.ImplementationWrongType, param);
            }
            service.Initialize(config);
            wrapper.GetType().GetProperty("Imp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(wrapper, service, null);
            service.SetServiceConfig(config);
            createdServices.Add(service);

            return wrapper;
        }

        /// <summary>
        /// Registers the six core services, all local-only and standard, so they skip the
        /// RegisterOnStartup check. The object creator must come first, because CreateService
        /// rejects every other class until it exists.
        /// </summary>
        private void StartUpDefaultServices()
        {
            DALDARELEnvironment.Environment.ShowEnvironmentInformation("Startup default services");
            ServiceConfig config = new ServiceConfig(CoreServiceName.ObjectCreator.ToString(),
                                         typeof(ObjectCreationServiceWrapper),
                                         typeof(ObjectCreationServiceImp),
                                         false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(config, true);

            ServiceConfig configService = new ServiceConfig(CoreServiceName.ConfigTree.ToString(),
                                                            typeof(ConfigTreeServiceWrapper), typeof(ConfigTreeServiceImp),
                                                            false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(configService, true);

            ServiceConfig configResource = new ServiceConfig(CoreServiceName.StringResource.ToString(),
                                                             typeof(StringResourceServiceWrapper),
                                                             typeof(StringResourceServiceImp), false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(configResource, true);

            ServiceConfig configParserService = new ServiceConfig(CoreServiceName.StringParser.ToString(),
                                                                  typeof(StringParserServiceWrapper),
                                                                  typeof(StringParserServiceImp), false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(configParserService, true);

            ServiceConfig configReportService = new ServiceConfig(CoreServiceName.StandardReporter.ToString(),
                                                                  typeof(StandardReportServiceWrapper),
                                                                  typeof(StandardReportServiceImp), false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(configReportService, true);

            ServiceConfig executionService = new ServiceConfig(CoreServiceName.CommandExecution.ToString(),
                                         typeof(CommandExecutionServiceWrapper),
                                         typeof(CommandExecutionServiceImp),
                                         false, ServiceConfig.Visiblity.Local);
            Instance.RegisterService(executionService, true);
        }
        #endregion

        #region registering

        /// <summary>
        /// Standard services are only logged, and a logging failure is reported instead of thrown.
        /// Other services produce a RegisterService report that is also shown as environment
        /// information.
        /// </summary>
        private void ReportServiceStartup(string serviceName, bool isStandardService)
        {

            if (isStandardService)
            {
                try
                {
                    Log.Info("Register standard service: " + serviceName);
                }
                catch (Exception ex)
                {
                    ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, ex));
                }
            }
            else
            {
                var param = new Dictionary<string, string> { { "service", serviceName } };
                IReportable report = new ServiceApiReport(ServiceApiReport.ReportID.RegisterService, param, ReportType.Information, ReportLevel.System);
                ReportUtility.Report(report);
                DALDARELEnvironment.Environment.ShowEnvironmentInformation(report.GetReportText());
            }
        }

        /// <summary>
        /// The name entry is replaced while the type list is appended, so re-registering a name
        /// leaves the earlier wrapper in its type list.
        /// </summary>
        public void RegisterServiceLocal(ServiceConfig config, IServiceWrapper service)
        {
            serviceNameToServiceInstance[config.ServiceName] = service;
            if (!serviceTypeToServiceInstances.ContainsKey(config.ServiceClass))
                serviceTypeToServiceInstances[config.ServiceClass] = new List<IServiceWrapper>();
            serviceTypeToServiceInstances[config.ServiceClass].Add(service);
        }

        /// <summary>
        /// Searches by name when one is given, otherwise by type. A service marked
        /// OnlyInOfflineMode is hidden unless the environment is in offline mode, but Force=Local
        /// returns it anyway. For example, a default lookup while online returns null for such a
        /// service, and GetService then tries the peers.
        /// </summary>
        private IServiceWrapper FindServiceLocal(ServiceIdentification serviceId)
        {
            IServiceWrapper service = null;
            if (serviceId.ServiceName != null)
            {
                if (serviceNameToServiceInstance.ContainsKey(serviceId.ServiceName))
                {
                    service = serviceNameToServiceInstance[serviceId.ServiceName];
                    if (serviceId.Force != ServiceIdentification.ForceLocalRemote.Local)
                    {
                        if (service != null && service.Info != null && service.Info.OnlyInOfflineMode == true)
                        {
                            if (!DALDARELEnvironment.Environment.OfflineMode)
                            {
                                service = null;
                            }
                        }
                    }
                }
            }
            else
            {
                // The cached instance for the type wins; otherwise the first registered wrapper of
                // that type is taken and cached.
                service = GetLastUsedLocalServiceOfType(serviceId.Type) ??
                          GetBestLocalServiceOfType(serviceId.Type);
                if (serviceId.Force != ServiceIdentification.ForceLocalRemote.Local)
                {
                    if (service != null && service.Info != null && service.Info.OnlyInOfflineMode == true)
                    {
                        if (!DALDARELEnvironment.Environment.OfflineMode)
                        {
                            service = null;
                        }
                    }
                }
            }
            return service;
        }

        private IServiceWrapper GetLastUsedLocalServiceOfType(String serviceType)
        {
            IServiceWrapper service = null;
            try
            {
                if (lastUsedServiceInstance.ContainsKey(serviceType))
                {
                    service = lastUsedServiceInstance[serviceType];
                }
            }
            catch (Exception)
            {
                service = null;
                lastUsedServiceInstance.Remove(serviceType);
            }
            return service;
        }

        /// <summary>
        /// Returns the first wrapper registered for the type and remembers it as last used, or null
        /// if the type is unknown.
        /// </summary>
        private IServiceWrapper GetBestLocalServiceOfType(String serviceType)
        {
            IServiceWrapper service = null;
            if (serviceTypeToServiceInstances.ContainsKey(serviceType))
            {
                List<IServiceWrapper> services = serviceTypeToServiceInstances[serviceType];
                foreach (IServiceWrapper foundService in services)
                {
                    try
                    {
                        service = foundService;
                        lastUsedServiceInstance[serviceType] = service;
                        break;
                    }
                    catch (Exception)
                    {
                        service = null;
                    }
                }
            }
            return service;
        }

        /// <summary>
        /// Publishes one wrapper for peers. The wrapper must be a MarshalByRefObject. It gets a
        /// one-minute first lease that the sponsor then renews, and it is marshaled under its
        /// service name. It is recorded in remoteVisibleServices under its runtime type name, then
        /// announced with config.ServiceClass as its type.
        /// </summary>
        private void RegisterServiceRemote(
            ServiceConfig config, IServiceWrapper service)
        {
            var remoteObject = service as MarshalByRefObject;
            if (remoteObject == null)
            {
                var param = new Dictionary<string, string> { { "service", service.ToString() } };
                throw new ServiceApiException(ServiceApiException.ExceptionType.ServiceWrongType, param);
            }

            ILease lease = remoteObject.InitializeLifetimeService() as ILease;
            if (lease != null)
                lease.InitialLeaseTime = TimeSpan.FromMinutes(1);

            ObjRef serviceReference = RemotingServices.Marshal(remoteObject, config.ServiceName);
            serviceReference.URI = config.ServiceName;
            serviceSponsor.Register(remoteObject);

            ServiceIdentification existingService =
                new ServiceIdentification(service.GetType().FullName, config.ServiceName);
            remoteVisibleServices[existingService] = serviceReference;

            var args = new ServiceRegisteredEventArg(config.ServiceName, config.ServiceClass, serviceReference);
            OnServiceRegistered(this, args);
        }

        /// <summary>
        /// By name, the peers are scanned and the first one holding the name supplies a proxy. If
        /// that proxy fails the reachability probe, the scan moves on to the next peer. Name
        /// lookups are not cached; type lookups use the cache first, then scan.
        /// </summary>
        private IServiceWrapper FindServiceRemote(ServiceIdentification serviceId)
        {
            IServiceWrapper service = null;
            if (serviceId.ServiceName != null)
            {
                foreach (var remoteServiceManagerInfo in remoteServiceManagerInfos.Values)
                {
                    try
                    {
                        if (remoteServiceManagerInfo.ServiceByName.ContainsKey(serviceId.ServiceName))
                        {
                            ObjRef reference = remoteServiceManagerInfo.ServiceByName[serviceId.ServiceName];
                            service = (IServiceWrapper)RemotingServices.Unmarshal(reference);
                            if (Redundant) service.IsReachable();
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        service = null;
                    }
                }
            }
            else
            {
                service = GetLastUsedRemoteServiceOfType(serviceId.Type) ??
                          GetBestRemoteServiceOfType(serviceId.Type);
            }

            return service;
        }

        /// <summary>
        /// A cached proxy is probed when Redundant is set. If the probe throws, the entry is
        /// dropped and null returned, so the caller falls back to a fresh scan.
        /// </summary>
        private IServiceWrapper GetLastUsedRemoteServiceOfType(String serviceType)
        {
            IServiceWrapper service = null;
            try
            {
                if (lastUsedServiceReference.ContainsKey(serviceType))
                {
                    service = lastUsedServiceReference[serviceType];
                    if (Redundant) service.IsReachable();
                }
            }
            catch (Exception)
            {
                service = null;
                lastUsedServiceReference.Remove(serviceType);
            }
            return service;
        }

        /// <summary>
        /// Scans the peers in dictionary order and each peer's references in order. The first proxy
        /// that passes the reachability probe is cached and returned; failing references are
        /// skipped.
        /// </summary>
        private IServiceWrapper GetBestRemoteServiceOfType(String serviceType)
        {
            IServiceWrapper service = null;
            foreach (var remoteServiceManagerInfo in remoteServiceManagerInfos.Values)
            {
                if (remoteServiceManagerInfo.ServiceByType.ContainsKey(serviceType))
                {
                    List<ObjRef> references = remoteServiceManagerInfo.ServiceByType[serviceType];
                    foreach (ObjRef reference in references)
                    {
                        try
                        {
                            service = (IServiceWrapper)RemotingServices.Unmarshal(reference);
                            if (Redundant) service.IsReachable();
                            lastUsedServiceReference[serviceType] = service;
                            break;
                        }
                        catch (Exception)
                        {
                            service = null;
                        }
                    }
                    if (service != null) break;
                }
            }
            return service;
        }
        #endregion

        #region event handling

        /// <summary>
        /// Calls each subscriber separately and ignores its exceptions, so an unreachable or
        /// failing peer does not stop the others from being told. Remote subscribers are called
        /// synchronously across the channel.
        /// </summary>
        protected void OnServiceRegistered(Object sender, ServiceRegisteredEventArg args)
        {
            if (ServiceRegistered != null)
            {
                Delegate[] delegates = ServiceRegistered.GetInvocationList();
                Object[] values = new Object[] { sender, args };
                foreach (Delegate _delegate in delegates)
                {
                    try
                    {
                        _delegate.DynamicInvoke(values);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Same per-subscriber calling as OnServiceRegistered: one failing handler, such as a peer
        /// that no longer knows this URI, does not stop the others.
        /// </summary>
        protected void OnServiceManagerShutsDown(Object sender, ServiceManagerShutsDownEventArg args)
        {
            if (ServiceMangerShutsDown != null)
            {
                Delegate[] delegates = ServiceMangerShutsDown.GetInvocationList();
                Object[] values = new Object[] { sender, args };
                foreach (Delegate _delegate in delegates)
                {
                    try
                    {
                        _delegate.DynamicInvoke(values);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
