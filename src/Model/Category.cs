/*
 * Supplies the fixed list of personal-file parts that a user can pick from: an all-parts entry
 * with an empty Name, then parts A to E.
 */
namespace dorbenor.webcon.core.Model
{
    /// <summary>
    /// A part of the employee's personal file (akta osobowe); an empty Name stands for all parts.
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Callers match a part by exact Name, as the example does with its third argument.
        /// </summary>
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Each call builds new Category objects, so parts from two calls are never the same
        /// reference and must be compared by Name or Description.
        /// </summary>
        public static List<Category> ListOfCategory()
        {
            // The order is relied on: the all-parts entry comes first, then A to E.
            return new List<Category>
            {
                new Category { Name = "", Description = "Akta osobowe (wszystkie części A-E)" },
                new Category { Name = "A", Description = "Część A - dokumenty zgromadzone w związku z ubieganiem się o zatrudnienie" },
                new Category { Name = "B", Description = "Część B - dokumenty dotyczące nawiązania stosunku pracy oraz przebiegu zatrudnienia" },
                new Category { Name = "C", Description = "Część C - dokumenty związane z ustaniem zatrudnienia" },
                new Category { Name = "D", Description = "Część D - dokumenty związane z ponoszeniem odpowiedzialności porządkowej" },
                new Category { Name = "E", Description = "Część E - dokumenty związane z kontrolą trzeźwości lub na obecność środków działających podobnie do alkoholu" },
            };
        }
    }
}
