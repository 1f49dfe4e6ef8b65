/*
 * Keeps each session's WebCON files in memory and offers them through two sorted keys. GetInstance
 * ties one module to each Session, so a new session starts with no files. WebConFiles owns a
 * single row list that both keys read through lambdas, which sort and filter again on every read.
 * Files added after a key or SubTable is made still appear when a view is next created.
 */
using System.Runtime.CompilerServices;
using Soneta.Business;
using Soneta.Kadry;

namespace dorbenor.webcon.core.Model
{
    /// <summary>
    /// The WebCON files of one session.
    /// </summary>
    public class WebConFilesModule
    {
        /// <summary>
        /// Weak keys: an entry does not keep its session alive, and sessions are matched by
        /// reference.
        /// </summary>
        static readonly ConditionalWeakTable<Session, WebConFilesModule> modules = new ConditionalWeakTable<Session, WebConFilesModule>();

        public static WebConFilesModule GetInstance(Session session)
        {
            // Every call with the same session returns the same module, so files added in one
            // place are seen by every later caller of that session.
            return modules.GetValue(session, s => new WebConFilesModule());
        }

        public WebConFiles WebConFiles { get; } = new WebConFiles();
    }

    /// <summary>
    /// A personal-file document that comes from WebCON.
    /// </summary>
    public class WebConFile
    {
        public Pracownik Pracownik { get; set; }
        public string CategoryName { get; set; }
        public string FileName { get; set; }
    }

    public class WebConFiles
    {
        /// <summary>
        /// Both keys hold this same list, not a copy.
        /// </summary>
        readonly List<WebConFile> rows = new List<WebConFile>();

        public WebConFiles()
        {
            WgEmployee = new WgEmployeeKey(rows);
            ByCategoryEmployee = new ByCategoryEmployeeKey(rows);
        }

        public WgEmployeeKey WgEmployee { get; }
        public ByCategoryEmployeeKey ByCategoryEmployee { get; }

        public void Add(WebConFile file)
        {
            // No duplicate check: a file added twice is listed twice.
            rows.Add(file);
        }
    }

    /// <summary>
    /// A key of the files table: all its rows in the key's order, read anew each time.
    /// </summary>
    public class WebConFileKey : SubTable
    {
        readonly Func<IEnumerable<WebConFile>> ordered;

        /// <summary>
        /// The unfiltered order goes to the base; Func and IEnumerable covariance let it pass as a
        /// sequence of objects.
        /// </summary>
        internal WebConFileKey(Func<IEnumerable<WebConFile>> ordered) : base(ordered)
        {
            this.ordered = ordered;
        }

        protected SubTable Where(Func<WebConFile, bool> match)
        {
            // The filter runs after the sort each time the rows are read, so the order of the key
            // is kept.
            return new SubTable(() => ordered().Where(match));
        }
    }

    public class WgEmployeeKey : WebConFileKey
    {
        /// <summary>
        /// Ordinal order on Kod puts "P10" before "P2". OrderBy is stable, so one employee's files
        /// keep their insertion order. For example, inserts a2(P2), b1(P1), a1(P1), b2(P2) read as
        /// b1, a1, a2, b2.
        /// </summary>
        internal WgEmployeeKey(List<WebConFile> rows)
            : base(() => rows.OrderBy(f => f.Pracownik.Kod, StringComparer.Ordinal))
        {
        }

        /// <summary>
        /// Pracownik has no equality of its own, so this matches only the very same object.
        /// </summary>
        public SubTable this[Pracownik pracownik] => Where(f => f.Pracownik == pracownik);
    }

    public class ByCategoryEmployeeKey : WebConFileKey
    {
        /// <summary>
        /// For the same four inserts, sorting by category and then by Kod gives a1, a2, b1, b2.
        /// </summary>
        internal ByCategoryEmployeeKey(List<WebConFile> rows)
            : base(() => rows.OrderBy(f => f.CategoryName, StringComparer.Ordinal).ThenBy(f => f.Pracownik.Kod, StringComparer.Ordinal))
        {
        }

        /// <summary>
        /// Exact ordinal match: the empty name selects only files whose CategoryName is empty.
        /// </summary>
        public SubTable this[string name] => Where(f => f.CategoryName == name);
        public SubTable this[string name, Pracownik pracownik] => Where(f => f.CategoryName == name && f.Pracownik == pracownik);
    }
}
