// Stand-in for the VSTO runtime (Microsoft.Office.Tools, .Tools.Outlook, .Tools.Ribbon and
// Microsoft.VisualStudio.Tools.Applications.Runtime): the add-in base class, the factories and
// collections the add-in's generated code calls, the ribbon controls, and AddInRuntime, which
// creates and starts an add-in as Outlook's VSTO loader does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public interface Factory
    {
        CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent);
    }

    /// <summary>
    /// The add-in's task panes; this host shows none.
    /// </summary>
    public class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    /// <summary>
    /// Cached data of a document-level customization; an Outlook add-in has none.
    /// </summary>
    public class CachedDataHost
    {
        public bool IsCacheInitialized { get { return false; } }
        public void FillCachedData(object component) { }
        public void StartCaching(object component, string memberName) { }
        public void StopCaching(object component, string memberName) { }
        public bool IsCached(object component, string memberName) { return false; }
        public bool NeedsFill(object component, string memberName) { return false; }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface Factory : Microsoft.Office.Tools.Factory
    {
        RibbonFactory GetRibbonFactory();
    }

    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : IEnumerable
    {
        private readonly IList<IFormRegion> _list;

        public FormRegionCollectionBase(IList<IFormRegion> list)
        {
            _list = list;
        }

        public int Count { get { return _list.Count; } }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public abstract class OutlookAddInBase : IDisposable
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly List<RibbonBase> _ribbons = new List<RibbonBase>();

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            AddInFactory = factory;
            _serviceProvider = serviceProvider;
        }

        internal Factory AddInFactory { get; }
        public CachedDataHost DataHost { get { return null; } }

        public event EventHandler Startup;

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Nothing is raised here, as this stub has no Shutdown event; in VSTO, OnShutdown raises
        /// the add-in's Shutdown event.
        /// </summary>
        protected virtual void OnShutdown() { }
        public void BeginInit() { }
        public void EndInit() { }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)_serviceProvider.GetService(type);
        }

        public IList<IFormRegion> GetFormRegions()
        {
            // Always an empty list here, so no form region is ever found; in VSTO it holds the
            // form regions the add-in has open.
            return new List<IFormRegion>();
        }

        public FormRegionCollectionBase GetFormRegions(object window, Type collectionType)
        {
            // The collection is always built over an empty list, whatever window is given, while
            // VSTO fills it with that window's form regions.
            return (FormRegionCollectionBase)Activator.CreateInstance(collectionType, new List<IFormRegion>());
        }

        /// <summary>
        /// The ribbons of the add-in: every ribbon class of its assembly, as the designer lists
        /// them for the runtime.
        /// </summary>
        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return GetType().Assembly.GetTypes()
                .Where(t => typeof(RibbonBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IRibbonExtension)Activator.CreateInstance(t)).ToArray();
        }

        internal void RunStartup()
        {
            Initialize();
            InitializeDataBindings();
            FinishInitialization();
        }

        internal List<RibbonBase> RibbonsFor(object window, string ribbonType)
        {
            var ribbons = CreateRibbonObjects().OfType<RibbonBase>().Where(r => r.RibbonType == null || r.RibbonType.Split(new[] { ',', '\r', '\n' }).Select(s => s.Trim()).Contains(ribbonType)).ToList();
            foreach (var ribbon in ribbons)
            {
                ribbon.Context = window;
                ribbon.RaiseLoad();
                _ribbons.Add(ribbon);
            }
            return ribbons;
        }

        public void Dispose()
        {
            OnShutdown();
            foreach (var ribbon in _ribbons)
                ribbon.Dispose();
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public interface IRibbonExtension
    {
    }

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonFactory
    {
        private readonly List<RibbonBase> _ribbons = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }

        internal void Register(RibbonBase ribbon)
        {
            lock (_ribbons)
                _ribbons.Add(ribbon);
        }

        internal IEnumerable<RibbonBase> Ribbons
        {
            get { lock (_ribbons) return _ribbons.ToList(); }
        }
    }

    public abstract class RibbonControl
    {
        public string Name { get; set; }
        public string Label { get; set; }
    }

    public class RibbonTab : RibbonControl
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public List<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public Microsoft.Office.Core.RibbonControlSize ControlSize { get; set; }

        public event RibbonControlEventHandler Click;

        /// <summary>
        /// The user clicks the button.
        /// </summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonBase : IRibbonExtension, IDisposable
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory?.Register(this);
        }

        public RibbonFactory Factory { get; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string Name { get; set; }
        public string RibbonType { get; set; }

        /// <summary>
        /// The window this ribbon shows in: an Inspector or an Explorer.
        /// </summary>
        public object Context { get; internal set; }

        public event RibbonUIEventHandler Load;

        internal void RaiseLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory _factory;

        public RibbonCollectionBase(RibbonFactory factory)
        {
            _factory = factory;
        }

        protected internal object WindowContext { get; private set; }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return _factory.Ribbons.OfType<T>().FirstOrDefault(r => WindowContext == null || r.Context == WindowContext);
        }

        protected T GetRibbonContextCollection<T>(object windowContext) where T : RibbonCollectionBase
        {
            var collection = (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { _factory }, null);
            collection.WindowContext = windowContext;
            return collection;
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
        }
    }

    /// <summary>
    /// Loads an Outlook add-in as the VSTO runtime does: finds its startup class, builds it with
    /// a factory and a service provider that hands out the Application, and starts it; gives the
    /// ribbons of each window opened; stops it when Outlook closes.
    /// </summary>
    public static class AddInRuntime
    {
        public static Microsoft.Office.Tools.Outlook.OutlookAddInBase Load(Assembly addIn, Microsoft.Office.Interop.Outlook.Application application)
        {
            Type startup = addIn.GetTypes().First(t => t.GetCustomAttributes(typeof(StartupObjectAttribute), false).Any());
            var factory = new OutlookFactory();
            var addInObject = (Microsoft.Office.Tools.Outlook.OutlookAddInBase)Activator.CreateInstance(startup, factory, new HostServices(application));
            addInObject.RunStartup();
            return addInObject;
        }

        /// <summary>
        /// The ribbons the add-in shows in an opened mail's window, already loaded.
        /// </summary>
        public static List<RibbonBase> RibbonsForInspector(Microsoft.Office.Tools.Outlook.OutlookAddInBase addIn, Inspector inspector)
        {
            // Every inspector gets the ribbons of Microsoft.Outlook.Mail.Read, whatever it shows,
            // while Outlook asks by the item's kind and mode, such as
            // Microsoft.Outlook.Mail.Compose for a mail being written.
            return addIn.RibbonsFor(inspector, "Microsoft.Outlook.Mail.Read");
        }

        private class OutlookFactory : Microsoft.Office.Tools.Outlook.Factory
        {
            private readonly RibbonFactory _ribbonFactory = new RibbonFactory();

            public RibbonFactory GetRibbonFactory()
            {
                return _ribbonFactory;
            }

            public Microsoft.Office.Tools.CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider, string primaryCookie, string identifier, object containerComponent)
            {
                return new Microsoft.Office.Tools.CustomTaskPaneCollection();
            }
        }

        private class HostServices : IServiceProvider
        {
            private readonly Microsoft.Office.Interop.Outlook.Application _application;

            public HostServices(Microsoft.Office.Interop.Outlook.Application application)
            {
                _application = application;
            }

            public object GetService(Type serviceType)
            {
                return serviceType.IsInstanceOfType(_application) ? _application : null;
            }
        }
    }
}
