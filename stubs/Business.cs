// Stand-in for the host platform (Soneta.Types, Soneta.Tools, Soneta.Business): in memory, no UI,
// only the members that this add-on, its model and the example call.
namespace Soneta.Types
{
    public static class VersionTable
    {
        public const string Version = "1.0.0.0";
    }

    public struct FromTo
    {
    }
}

namespace Soneta.Tools
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}

namespace Soneta.Business
{
    // The host's unit of work.
    public class Session
    {
    }

    // The object that the web user stands for; null for none.
    public class WebUser
    {
        public WebUser(object host) { Host = host; }
        public object Host { get; }
        public Type HostType => Host?.GetType();
    }

    public class Login
    {
        public Login(object webUserHost) { WebUserInstance = new WebUser(webUserHost); }
        public WebUser WebUserInstance { get; }
    }

    // Holds one object per type, made by the host for a session and, on the web desktop, a login.
    public class Context
    {
        readonly Dictionary<Type, object> items = new Dictionary<Type, object>();

        public Context(Session session, Login login = null)
        {
            Session = session;
            Login = login;
        }

        public Session Session { get; }
        public Login Login { get; }
        public object this[Type type] => items[type];

        // The host puts in the record being shown.
        public void Set<T>(T value) => items[typeof(T)] = value;

        public void TryAdd<T>(Func<T> create)
        {
            if (!items.ContainsKey(typeof(T)))
                items[typeof(T)] = create();
        }

        public bool Get<T>(out T value)
        {
            bool found = items.TryGetValue(typeof(T), out object item);
            value = found ? (T)item : default;
            return found;
        }
    }

    public class ContextBase
    {
        public ContextBase(Context context) { Context = context; }
        public Context Context { get; }
        public Session Session => Context.Session;
        protected virtual void OnChanged() { }
    }

    public delegate void ContextEventHandler(object sender, ContextEventArgs args);
    public delegate void CreateViewEventHandler(object sender, CreateViewEventArgs args);

    public class ContextEventArgs : EventArgs
    {
        public ContextEventArgs(Context context) { Context = context; }
        public Context Context { get; }
    }

    public class CreateViewEventArgs : ContextEventArgs
    {
        public CreateViewEventArgs(Context context) : base(context) { }
        public Session Session => Context.Session;
        public View View { get; set; }
    }

    public class ViewInfo
    {
        public ViewInfo() { }
        public ViewInfo(System.ComponentModel.IContainer container) { }
        public string ResourceName { get; set; }
        public event ContextEventHandler InitContext;
        public event CreateViewEventHandler CreateView;

        // The host's two calls.
        public void RaiseInitContext(Context context) => InitContext?.Invoke(this, new ContextEventArgs(context));

        public View RaiseCreateView(Context context)
        {
            var args = new CreateViewEventArgs(context);
            CreateView?.Invoke(this, args);
            return args.View;
        }
    }

    // A set of rows, read each time a view is made of it.
    public class SubTable
    {
        readonly Func<IEnumerable<object>> rows;
        public SubTable(Func<IEnumerable<object>> rows) { this.rows = rows; }
        public View CreateView() => new View(rows());
    }

    // The rows shown.
    public class View
    {
        public View(IEnumerable<object> rows) { Rows = rows.ToList(); }
        public IReadOnlyList<object> Rows { get; }
    }
}
