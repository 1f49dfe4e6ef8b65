/*
 * Holds the filter state shared by the file views: an optional employee and a category. Each
 * setter calls OnChanged after storing its value. The constructor sets a category with an empty
 * name, which the views read as no category filter. GetListKatalog returns
 * Category.ListOfCategory() as the set of selectable categories.
 */
using Soneta.Business;
using Soneta.Kadry;
using Soneta.Tools;
using dorbenor.webcon.core.Model;

namespace dorbenor.webcon.core.UI
{
#pragma warning disable US0003 // Consider giving readable names to the variables
    public class WebConViewParams : ContextBase
    {
        Pracownik pracownik;
        Category katalog;
        public WebConViewParams(Context context) : base(context)
        {
            Katalog = new Category { Name = "", Description = "Akta osobowe (wszystkie części A-E)" };
        }

        public Pracownik Pracownik
        {
            get { return pracownik; }
            set { pracownik = value; OnChanged(); }
        }
        public Category Katalog
        {
            get { return katalog; }
            set { katalog = value; OnChanged(); }
        }
        public object GetListKatalog()
        {
            return Category.ListOfCategory();
        }
    }
#pragma warning restore US0003 // Consider giving readable names to the variables
}
