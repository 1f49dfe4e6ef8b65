// Plays the host platform's part: loads the WebCON files into a session and opens the add-on's
// three views as the host would, printing the files that each lists.
using dorbenor.webcon.core.Model;
using dorbenor.webcon.core.UI;
using Soneta.Business;
using Soneta.Kadry;

var session = new Session();
// The files go into the module of this session, and every Context below is built with the same
// session.
var webConFiles = WebConFilesModule.GetInstance(session).WebConFiles;
var pracownicy = new Dictionary<string, Pracownik>();
// args[0] names a file of lines "code;category;file name". A line with fewer than three fields
// throws, and any extra fields are ignored.
foreach (string line in File.ReadLines(args[0]))
{
    string[] fields = line.Split(';');
    // One Pracownik per code: the keys compare employees by reference, so all files with one code
    // must share the same object.
    if (!pracownicy.TryGetValue(fields[0], out Pracownik owner))
        pracownicy[fields[0]] = owner = new Pracownik { Kod = fields[0] };
    webConFiles.Add(new WebConFile { Pracownik = owner, CategoryName = fields[1], FileName = fields[2] });
}

string kod = args.Length > 1 ? args[1] : "";
Pracownik pracownik = null;
// An empty or missing code leaves pracownik null. A code that is given but absent from the file
// ends with exit code 1.
if (kod != "" && !pracownicy.TryGetValue(kod, out pracownik))
{
    Console.WriteLine($"Unknown employee: {kod}");
    return 1;
}
Category katalog = null;
// Categories are matched by Name, so an empty third argument picks the all-parts entry.
if (args.Length > 2 && (katalog = Category.ListOfCategory().Find(c => c.Name == args[2])) == null)
{
    Console.WriteLine($"Unknown category: {args[2]}");
    return 1;
}

// This follows the host's order. InitContext must put a TParams into the context, and CreateView
// must set a View, otherwise pars or Rows is null and the call throws.
void Show<TParams>(string name, ViewInfo viewInfo, Context context) where TParams : WebConViewParams
{
    viewInfo.RaiseInitContext(context);
    context.Get(out TParams pars);
    pars.Pracownik = pracownik;
    if (katalog != null)
        pars.Katalog = katalog;
    Console.WriteLine(name);
    foreach (WebConFile file in viewInfo.RaiseCreateView(context).Rows)
        Console.WriteLine($"{file.Pracownik.Kod} {file.CategoryName} {file.FileName}");
}

Show<TeczkaPlikiViewInfo.Params>("Teczka plików", new TeczkaPlikiViewInfo(), new Context(session));
// The Files view needs an employee record in the context, as the host would supply.
if (pracownik != null)
{
    var context = new Context(session);
    context.Set(pracownik);
    Show<PracownikWebConFileExtender.Params>("Files", new PracownikWebConFileExtender().Files, context);
}
// With no employee given, the web user's host is null.
var webContext = new Context(session, new Login(pracownik));
if (PracownikNetAktaOsoboweViewInfo.IsVisible(webContext))
    Show<PracownikNetAktaOsoboweViewInfo.Params>("Akta osobowe", new PracownikNetAktaOsoboweViewInfo(), webContext);
else
    Console.WriteLine("Akta osobowe: not shown, the web user stands for no employee");
return 0;
