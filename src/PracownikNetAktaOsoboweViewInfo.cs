/*
 * Builds the web list of file records from the module's WebConFiles for the employee the view
 * belongs to. InitContext puts a Params filter object into the context before the base setup runs.
 * CreateView lets the base build its view and then replaces it with one made from a file table
 * chosen by the Params category. IsVisible limits the view to web users whose host type is
 * Pracownik or derives from it.
 */
using Soneta.Business;
using Soneta.Kadry.UI.KadryNet.ViewInfo;
using Soneta.Tools;
using dorbenor.webcon.core.Model;

namespace dorbenor.webcon.core.UI
{
    public class PracownikNetAktaOsoboweViewInfo : KadryNetViewInfo
    {
        public PracownikNetAktaOsoboweViewInfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ResourceName = "PracownikNetAktaOsobowe";
            InitContext += new ContextEventHandler(PracownikNetAktaOsoboweViewInfo_InitContext);
            CreateView += new CreateViewEventHandler(PracownikNetAktaOsoboweViewInfo_CreateView);
        }
        public static bool IsVisible(Context context)
        {
            return typeof(Soneta.Kadry.Pracownik).IsAssignableFrom(context.Login.WebUserInstance.HostType);
        }

        private void PracownikNetAktaOsoboweViewInfo_InitContext(object sender, ContextEventArgs args)
        {
            args.Context.TryAdd(() => new Params(args.Context));
            KadryNetViewInfo_InitContext(sender, args);
        }
        private void PracownikNetAktaOsoboweViewInfo_CreateView(object sender, CreateViewEventArgs args)
        {
            KadryNetViewInfo_CreateView(sender, args);
            // This overwrites whatever View the base handler set, so the base call only matters
            // for its other effects.
            args.View = ViewCreate(args);
        }

        protected View ViewCreate(CreateViewEventArgs args)
        {
            WebConFilesModule webConFilesModule = WebConFilesModule.GetInstance(args.Session);
            Params p = (Params)args.Context[typeof(Params)];

            // An empty category name, which is the default from WebConViewParams, selects all of
            // PracownikPodstawowy's files through WgEmployee. Any other name selects through
            // ByCategoryEmployee by that name and employee.
            SubTable webConFileTable = p.Katalog.Name.IsNullOrEmpty() ? webConFilesModule.WebConFiles.WgEmployee[PracownikPodstawowy]
                                                                          : webConFilesModule.WebConFiles.ByCategoryEmployee[p.Katalog.Name, PracownikPodstawowy];
            return webConFileTable.CreateView();
        }

        public class Params : WebConViewParams
        {
            public Params(Context context) : base(context)
            {
            }
        }
    }
}
