/*
 * Supplies a Files extender that lists an employee's file records. Each read of Files builds a new
 * ViewInfo and attaches two handlers. The init handler puts a Params filter into the context. The
 * create handler picks a file table for the Pracownik found in the context.
 */
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Kadry.UI.KadryNet.KadryNetExtenders;
using Soneta.Tools;
using dorbenor.webcon.core.Model;

namespace dorbenor.webcon.core.UI
{
    public class PracownikWebConFileExtender
    {
        public ViewInfo Files
        {
            get
            {
                var viewInfo = new ViewInfo();
                viewInfo.InitContext += (sender, args) => { args.Context.TryAdd(() => new Params(args.Context)); };
                viewInfo.CreateView += ViewInfo_CreateView;
                return viewInfo;
            }
        }

        private void ViewInfo_CreateView(object sender, CreateViewEventArgs args)
        {
            var pars = (Params)args.Context[typeof(Params)];
            WebConFilesModule webConFilesModule = WebConFilesModule.GetInstance(pars.Session);

            // The employee comes from the context, not from Params.Pracownik. The context must
            // therefore already hold a Pracownik, or the cast fails.
            Pracownik p = (Pracownik)args.Context[typeof(Pracownik)];

            // Same choice as the other views: an empty category name lists all of the employee's
            // files, and otherwise they are filtered by category.
            SubTable webConFileTable = pars.Katalog.Name.IsNullOrEmpty() ? webConFilesModule.WebConFiles.WgEmployee[p]
                                                                         : webConFilesModule.WebConFiles.ByCategoryEmployee[pars.Katalog.Name, p];
            args.View = webConFileTable.CreateView();
        }
        public class Params : WebConViewParams
        {
            public Params(Context context) : base(context)
            {
            }
        }
    }
}
