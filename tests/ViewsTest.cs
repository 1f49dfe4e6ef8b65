/*
 * Checks the add-on's three views against one session holding four files for two employees. Each
 * test opens a view through Open, which mirrors the host's calls, and compares the listed file
 * names. It also checks the part list offered for picking.
 */
using dorbenor.webcon.core.Model;
using dorbenor.webcon.core.UI;
using Soneta.Business;
using Soneta.Kadry;
using Xunit;

public class ViewsTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own session and files.
    /// </summary>
    readonly Session session = new Session();
    readonly Pracownik p1 = new Pracownik { Kod = "P1" }, p2 = new Pracownik { Kod = "P2" };

    public ViewsTest()
    {
        var files = WebConFilesModule.GetInstance(session).WebConFiles;
        // This insertion order matches neither key order, so a sorted result cannot come from
        // insertion order alone.
        foreach (var (p, c, n) in new[] { (p2, "A", "a2"), (p1, "B", "b1"), (p1, "A", "a1"), (p2, "B", "b2") })
            files.Add(new WebConFile { Pracownik = p, CategoryName = c, FileName = n });
    }

    // Opens a view as the host does, with the params set as a user picks them.
    static string Open<TParams>(ViewInfo viewInfo, Context context, Pracownik pracownik, string katalog) where TParams : WebConViewParams
    {
        viewInfo.RaiseInitContext(context);
        context.Get(out TParams pars);
        pars.Pracownik = pracownik;
        if (katalog != null)
            pars.Katalog = Category.ListOfCategory().Single(c => c.Name == katalog);
        // Cast throws if a row is not a WebConFile.
        return string.Join(",", viewInfo.RaiseCreateView(context).Rows.Cast<WebConFile>().Select(f => f.FileName));
    }

    [Fact]
    public void TeczkaPlikiFiltersByEmployeeAndCategory()
    {
        string Teczka(Session s, Pracownik p, string k) => Open<TeczkaPlikiViewInfo.Params>(new TeczkaPlikiViewInfo(), new Context(s), p, k);
        // The expected order is the employee key's order: P1's b1 and a1 in insertion order, then
        // P2's a2 and b2.
        Assert.Equal("b1,a1,a2,b2", Teczka(session, null, null));
        Assert.Equal("a1,a2", Teczka(session, null, "A"));
        Assert.Equal("b1,a1", Teczka(session, p1, null));
        Assert.Equal("b2", Teczka(session, p2, "B"));
        // A fresh session has its own empty module, so no rows are expected.
        Assert.Equal("", Teczka(new Session(), null, null));
    }

    [Fact]
    public void TeczkaPlikiWithoutParamsGivesNoView()
    {
        // Without RaiseInitContext first, the test expects no view at all.
        Assert.Null(new TeczkaPlikiViewInfo().RaiseCreateView(new Context(session)));
    }

    [Fact]
    public void FilesListsTheEmployeeInTheContext()
    {
        var context = new Context(session);
        context.Set(p2);
        // The params leave Pracownik null, so the expected rows come from p2, the record placed in
        // the context.
        Assert.Equal("a2,b2", Open<PracownikWebConFileExtender.Params>(new PracownikWebConFileExtender().Files, context, null, null));
        Assert.Equal("a2", Open<PracownikWebConFileExtender.Params>(new PracownikWebConFileExtender().Files, context, null, "A"));
    }

    [Fact]
    public void AktaOsoboweListsOnlyTheLoggedInEmployee()
    {
        var context = new Context(session, new Login(p1));
        Assert.True(PracownikNetAktaOsoboweViewInfo.IsVisible(context));
        // The params pick p2, yet the expected rows are p1's, the logged-in employee's.
        Assert.Equal("b1,a1", Open<PracownikNetAktaOsoboweViewInfo.Params>(new PracownikNetAktaOsoboweViewInfo(), context, p2, null));
        Assert.Equal("b1", Open<PracownikNetAktaOsoboweViewInfo.Params>(new PracownikNetAktaOsoboweViewInfo(), context, p2, "B"));
        // A web user whose host is not a Pracownik is expected to hide the view.
        Assert.False(PracownikNetAktaOsoboweViewInfo.IsVisible(new Context(session, new Login(new object()))));
    }

    [Fact]
    public void GetListKatalogOffersAllPartsThenAToE()
    {
        // The cast requires GetListKatalog to return a List at run time.
        var list = (List<Category>)new WebConViewParams(new Context(session)).GetListKatalog();
        Assert.Equal(",A,B,C,D,E", string.Join(",", list.Select(c => c.Name)));
        // Descriptions are compared because each list call makes new Category objects.
        Assert.Equal(new WebConViewParams(new Context(session)).Katalog.Description, list[0].Description);
    }
}
