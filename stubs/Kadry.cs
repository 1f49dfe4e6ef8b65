// Stand-in for the host platform's HR module (Soneta.Kadry): in memory, no UI, only the members
// that this add-on, its model and the example call.
using Soneta.Business;

namespace Soneta.Kadry
{
    public class Pracownik
    {
        public string Kod { get; set; }
    }
}

namespace Soneta.Kadry.UI.KadryNet.ViewInfo
{
    // The base of the employee web desktop's views.
    public class KadryNetViewInfo : Business.ViewInfo
    {
        public Pracownik PracownikPodstawowy { get; private set; }

        // Takes the logged-in web user's employee.
        protected void KadryNetViewInfo_InitContext(object sender, ContextEventArgs args)
        {
            PracownikPodstawowy = args.Context.Login.WebUserInstance.Host as Pracownik;
        }

        protected void KadryNetViewInfo_CreateView(object sender, CreateViewEventArgs args)
        {
        }
    }
}

namespace Soneta.Kadry.UI.KadryNet.KadryNetExtenders
{
    // A namespace exists for the add-on's import only when it holds a type.
    internal static class NamespaceMarker
    {
    }
}
