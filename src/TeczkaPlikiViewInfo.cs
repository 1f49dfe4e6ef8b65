/*
 * Lists file records for one employee or for all employees, optionally narrowed to a category.
 * Params, placed in the context at init, holds both filters. CreateView reads Params and hands it
 * to ViewCreate, which picks one of four table selections. Both constructors run the same setup,
 * so the container overload changes nothing else.
 */
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Tools;
using System.ComponentModel;
using dorbenor.webcon.core.Model;

namespace dorbenor.webcon.core.UI
{
    public class TeczkaPlikiViewInfo : ViewInfo
    {
        public TeczkaPlikiViewInfo()
        {
            InitializeComponent();
        }
        public TeczkaPlikiViewInfo(IContainer container):base(container)
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            ResourceName = "TeczkaPlikiViewInfo";
            InitContext +=new ContextEventHandler(TeczkaPlikiViewInfo_InitContext);
            CreateView +=new CreateViewEventHandler(TeczkaPlikiViewInfo_CreateView);
        }

        private void TeczkaPlikiViewInfo_InitContext(object sender, ContextEventArgs args)
        {
            args.Context.TryAdd(() => new Params(args.Context));
        }

        private void TeczkaPlikiViewInfo_CreateView(object sender, CreateViewEventArgs args)
        {
            Params pars;
            // When no Params is in the context, the handler returns and args.View stays unset.
            if (!args.Context.Get<Params>(out pars))
                return;
            args.View = ViewCreate(pars);
        }
        protected View ViewCreate(Params pars)
        {
            WebConFilesModule webConFilesModule = WebConFilesModule.GetInstance(pars.Session);

            SubTable webConFileTable;
            // Without an employee, the table covers every employee: ByCategoryEmployee indexed by
            // the name alone, or all of WgEmployee. With an employee, the same two choices also
            // take that employee as a key.
            if (pars.Pracownik == null)
            {
                if (!pars.Katalog.Name.IsNullOrEmpty())
                {
                    webConFileTable = webConFilesModule.WebConFiles.ByCategoryEmployee[pars.Katalog.Name];
                }
                else
                {
                    webConFileTable = webConFilesModule.WebConFiles.WgEmployee;
                }
            }
            else if (!pars.Katalog.Name.IsNullOrEmpty())
            {
                webConFileTable = webConFilesModule.WebConFiles.ByCategoryEmployee[pars.Katalog.Name, pars.Pracownik];
            }
            else
            {
                webConFileTable = webConFilesModule.WebConFiles.WgEmployee[pars.Pracownik];
            }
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
